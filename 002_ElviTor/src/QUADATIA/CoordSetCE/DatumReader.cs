/*
 * Converts between QUADATIADatumPar and text: the ellipsoid list file, the key=value .dam datum
 * file, grid files, and the coordinate-system records of .dc job files. Format and
 * ReadProjectDatumPar mirror each other. Format writes every field under its field name as
 * round-trip invariant numbers, and the reader fills a default datum key by key, then loads the
 * grids from geoPath by the stored file names. ReadDC2Datum maps .dc records onto the same model,
 * computing the projection's false northing and turning the vertical adjustment into a plane
 * height fit. Parse failures surface as FormatException or NotSupportedException, and the public
 * readers turn them into ok = false with a default datum.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 读写坐标系统文件。
    /// 椭球文件 CountrysnEllipsoids.sys：每行 "名称,长半轴,扁率倒数"，# 开头为注释。
    /// 基准文件 &lt;项目目录&gt;\&lt;基准名&gt;.dam：每行 "键=值"，数值用逗号分隔，角度为弧度。
    /// </summary>
    public static class DatumReader
    {
        public const string DatumExtension = ".dam";

        public static QUADATIAEllipsoid[] ReadEllipses(string path)
        {
            if (!File.Exists(path))
                return QUADATIATempPar.DefaultEllipses();
            List<QUADATIAEllipsoid> list = new List<QUADATIAEllipsoid>();
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                // Blank lines and # lines are skipped. A line with fewer than three fields or a
                // non-numeric a or 1/f is dropped without error, and fields past the third are
                // ignored.
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split(',');
                double a, inv;
                if (f.Length >= 3 && TryNum(f[1], out a) && TryNum(f[2], out inv))
                    list.Add(new QUADATIAEllipsoid(f[0].Trim(), a, inv));
            }
            // An existing file with no usable line still falls back to the defaults, so the table
            // is never empty.
            return list.Count > 0 ? list.ToArray() : QUADATIATempPar.DefaultEllipses();
        }

        /// <summary>基准文件的完整路径；名称可带或不带 .dam。</summary>
        public static string DatumFile(string projPath, string name)
        {
            // The check ignores case: "Site" becomes Site.dam and "Site.DAM" is kept as is, while
            // "Site.txt" becomes "Site.txt.dam".
            if (string.Compare(Path.GetExtension(name), DatumExtension, true) != 0)
                name += DatumExtension;
            return Path.Combine(projPath ?? string.Empty, name);
        }

        /// <summary>
        /// 读项目基准。文件不存在或格式错误时 ok 为 false，返回缺省基准。
        /// 平面格网文件 XYGridFile 与高程格网文件在 geoPath 下。
        /// </summary>
        public static QUADATIADatumPar ReadProjectDatumPar(string geoPath, string projPath, string name, ref bool ok)
        {
            QUADATIADatumPar d = new QUADATIADatumPar();
            string file = DatumFile(projPath, name ?? string.Empty);
            // An empty name is rejected first, because it would otherwise resolve to a bare ".dam"
            // file.
            if (string.IsNullOrEmpty(name) || !File.Exists(file))
            {
                ok = false;
                return d;
            }
            try
            {
                foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
                {
                    // The line is split at the first '=' only, so a value may itself contain '='.
                    // Lines without '=' and unknown keys are ignored, and keys absent from the
                    // file keep the defaults of a new QUADATIADatumPar.
                    int eq = raw.IndexOf('=');
                    if (eq < 0)
                        continue;
                    string key = raw.Substring(0, eq).Trim();
                    string val = raw.Substring(eq + 1).Trim();
                    switch (key)
                    {
                        case "SouceEllips": d.SouceEllips = int.Parse(val); break;
                        case "LocalEllips": d.LocalEllips = int.Parse(val); break;
                        case "ProjModel": d.ProjModel = int.Parse(val); break;
                        case "ConvertModel": d.ConvertModel = int.Parse(val); break;
                        case "PaneModel": d.PaneModel = int.Parse(val); break;
                        case "HeightModel": d.HeightModel = int.Parse(val); break;
                        case "HFixModel": d.HFixModel = int.Parse(val); break;
                        case "processingmode": d.processingmode = int.Parse(val); break;
                        case "XYGridFile": d.XYGridFile = val; break;
                        case "HFixGridFile": d.HFixGridFile = val; break;
                        case "PPs":
                            {
                                // Nums needs at least the listed count of comma-separated numbers
                                // and ignores any extras; fewer throw FormatException, which is
                                // caught below.
                                double[] v = Nums(val, 5);
                                d.PPs.Lo = v[0]; d.PPs.North = v[1]; d.PPs.Eath = v[2]; d.PPs.K = v[3]; d.PPs.H0 = v[4];
                                break;
                            }
                        case "FPs":
                            {
                                double[] v = Nums(val, 4);
                                d.FPs.DX = v[0]; d.FPs.DY = v[1]; d.FPs.K = v[2]; d.FPs.T = v[3];
                                break;
                            }
                        case "SPs":
                            {
                                double[] v = Nums(val, 10);
                                d.SPs.DX = v[0]; d.SPs.DY = v[1]; d.SPs.DZ = v[2];
                                d.SPs.sWX = v[3]; d.SPs.sWY = v[4]; d.SPs.sWZ = v[5]; d.SPs.K = v[6];
                                d.SPs.X0 = v[7]; d.SPs.Y0 = v[8]; d.SPs.Z0 = v[9];
                                break;
                            }
                        case "HPs":
                            {
                                double[] v = Nums(val, 8);
                                d.HPs.A = v[0]; d.HPs.B = v[1]; d.HPs.C = v[2]; d.HPs.D = v[3];
                                d.HPs.E = v[4]; d.HPs.F = v[5]; d.HPs.X0 = v[6]; d.HPs.Y0 = v[7];
                                break;
                            }
                        case "TFPs": SetOrigin(d.TFPs, Nums(val, 6)); break;
                        case "FFPs": SetOrigin(d.FFPs, Nums(val, 6)); break;
                    }
                }
                // Grids are loaded after the loop because the file-name keys may appear anywhere;
                // a missing grid file just leaves the reference null.
                d.pXYGrid = ReadGrid(geoPath, d.XYGridFile);
                d.pHFixGrid = ReadGrid(geoPath, d.HFixGridFile);
                ok = true;
                return d;
            }
            catch (FormatException)
            {
                // A fresh default is returned instead of the partly filled d, so no half-read
                // values are passed on. A malformed grid file also ends up here.
                ok = false;
                return new QUADATIADatumPar();
            }
        }

        /// <summary>写项目基准（ReadProjectDatumPar 的逆）。</summary>
        public static bool SaveProjectDatumPar(string projPath, string name, QUADATIADatumPar d)
        {
            // Returns false without touching the disk for an empty name or a null datum; otherwise
            // the file is overwritten whole.
            if (string.IsNullOrEmpty(name) || d == null)
                return false;
            string file = DatumFile(projPath, name);
            string dir = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllText(file, Format(d), Encoding.UTF8);
            return true;
        }

        /// <summary>基准文件的文本。</summary>
        public static string Format(QUADATIADatumPar d)
        {
            StringBuilder sb = new StringBuilder();
            // Key names must match the case labels in ReadProjectDatumPar exactly, and value
            // orders must match the Nums indexes there. The grids themselves are not written, only
            // their file names.
            sb.AppendLine("SouceEllips=" + d.SouceEllips);
            sb.AppendLine("LocalEllips=" + d.LocalEllips);
            sb.AppendLine("ProjModel=" + d.ProjModel);
            sb.AppendLine("ConvertModel=" + d.ConvertModel);
            sb.AppendLine("PaneModel=" + d.PaneModel);
            sb.AppendLine("HeightModel=" + d.HeightModel);
            sb.AppendLine("HFixModel=" + d.HFixModel);
            sb.AppendLine("processingmode=" + d.processingmode);
            sb.AppendLine("XYGridFile=" + d.XYGridFile);
            sb.AppendLine("HFixGridFile=" + d.HFixGridFile);
            sb.AppendLine("PPs=" + Join(d.PPs.Lo, d.PPs.North, d.PPs.Eath, d.PPs.K, d.PPs.H0));
            sb.AppendLine("FPs=" + Join(d.FPs.DX, d.FPs.DY, d.FPs.K, d.FPs.T));
            sb.AppendLine("SPs=" + Join(d.SPs.DX, d.SPs.DY, d.SPs.DZ, d.SPs.sWX, d.SPs.sWY, d.SPs.sWZ, d.SPs.K, d.SPs.X0, d.SPs.Y0, d.SPs.Z0));
            sb.AppendLine("HPs=" + Join(d.HPs.A, d.HPs.B, d.HPs.C, d.HPs.D, d.HPs.E, d.HPs.F, d.HPs.X0, d.HPs.Y0));
            sb.AppendLine("TFPs=" + Join(d.TFPs.X0, d.TFPs.Y0, d.TFPs.DX, d.TFPs.DY, d.TFPs.K, d.TFPs.T));
            sb.AppendLine("FFPs=" + Join(d.FFPs.X0, d.FFPs.Y0, d.FFPs.DX, d.FFPs.DY, d.FFPs.K, d.FFPs.T));
            return sb.ToString();
        }

        /// <summary>
        /// 读格网文件：首行 "行数,列数,每结点值个数,X0,Y0,DX,DY"，其后每行一个结点的值，
        /// 按行（x 方向）再按列排列。文件名为空或不存在时返回 null。
        /// </summary>
        public static QUADATIAGrid ReadGrid(string geoPath, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;
            string file = Path.Combine(geoPath ?? string.Empty, fileName);
            if (!File.Exists(file))
                return null;
            string[] lines = File.ReadAllLines(file);
            // The header holds rows, columns, values per node, X0, Y0, DX and DY; the counts are
            // truncated from double.
            double[] h = Nums(lines[0], 7);
            QUADATIAGrid g = new QUADATIAGrid();
            g.Rows = (int)h[0];
            g.Cols = (int)h[1];
            g.Values = (int)h[2];
            g.X0 = h[3];
            g.Y0 = h[4];
            g.DX = h[5];
            g.DY = h[6];
            g.Data = new double[g.Rows, g.Cols, g.Values];
            for (int i = 0; i < g.Rows; i++)
                for (int j = 0; j < g.Cols; j++)
                {
                    double[] v = Nums(lines[1 + i * g.Cols + j], g.Values);
                    for (int k = 0; k < g.Values; k++)
                        g.Data[i, j, k] = v[k];
                }
            return g;
        }

        /// <summary>
        /// 读 Trimble Survey Controller .dc 任务文件中的坐标系统。每行为 2 位记录类型、2 位来源码，
        /// 其后为 16 字符定宽字段（49、64、81 在首个字段前另有 1 位类型码）。角度为十进制度，距离为米；
        /// 同类记录以最后一条为准。读取的记录：
        /// 65 椭球：长半轴、扁率倒数（当地椭球，须在 tempPar.pEllipser 中；源椭球为其中的 WGS-84）；
        /// 49 WGS-84 到当地的基准转换：椭球（不用）、旋转 X、Y、Z，平移 X、Y、Z，尺度（ppm）；
        /// 64 投影，类型码 3 为横轴墨卡托：原点纬度、中央子午线、空、北加常数、东加常数、空、比例因子；
        /// 50 水平校正（存为 TFPs）：原点北、东，北、东平移，旋转（东北平面内逆时针为正），比例；
        /// 81 垂直校正：原点北、东，常数，北向、东向倾斜（ppm），h = H + 常数 + 北倾·ΔN + 东倾·ΔE，
        ///    ΔN、ΔE 为水平校正后的坐标与原点之差。
        /// 一条也没有、椭球不在列表中或投影不是横轴墨卡托时，与字段不是数值时一样，ok 为 false，返回缺省基准。
        /// </summary>
        public static QUADATIADatumPar ReadDC2Datum(string dcPath, QUADATIATempPar tempPar, ref bool ok)
        {
            try
            {
                // ok is written only on failure, so a caller must start it as true to detect
                // success. Other exceptions, such as those from a missing file, propagate.
                return ReadDC2Datum(dcPath, tempPar);
            }
            catch (Exception e) when (e is NotSupportedException || e is FormatException)
            {
                ok = false;
                return new QUADATIADatumPar();
            }
        }

        private static QUADATIADatumPar ReadDC2Datum(string dcPath, QUADATIATempPar tempPar)
        {
            double[] ell = null, datum = null, proj = null, hor = null, ver = null;
            char projType = ' ';
            // Each record type overwrites the previous one, so the last line of a type wins.
            foreach (string line in File.ReadAllLines(dcPath))
            {
                // Shorter lines cannot hold the record type, the source code and the start of a
                // field, so they are skipped.
                if (line.Length < 5)
                    continue;
                switch (line.Substring(0, 2))
                {
                    // Fields of types 65 and 50 start right after the 4-character prefix. Types
                    // 49, 64 and 81 start one character later because of the extra type character
                    // at index 4.
                    case "65": ell = DCFields(line, 4, 2); break;
                    case "49": datum = DCFields(line, 5, 9); break;
                    // projType is that extra character, which is checked below.
                    case "64": proj = DCFields(line, 5, 7); projType = line[4]; break;
                    case "50": hor = DCFields(line, 4, 6); break;
                    case "81": ver = DCFields(line, 5, 5); break;
                }
            }
            // A file with none of the five records is not used as a coordinate-system source.
            if (ell == null && datum == null && proj == null && hor == null && ver == null)
                throw new NotSupportedException(dcPath);

            QUADATIADatumPar d = new QUADATIADatumPar();
            // The source ellipsoid is always the table entry with the WGS-84 values; a table
            // without it throws NotSupportedException.
            d.SouceEllips = DCEllipse(tempPar, 6378137.0, 298.257223563, dcPath);
            // Without a 65 record, the local ellipsoid equals the source.
            d.LocalEllips = ell == null ? d.SouceEllips : DCEllipse(tempPar, ell[0], ell[1], dcPath);
            if (datum != null)
            {
                // Rotations are in degrees in the file and in seconds here, so 0.001° becomes
                // 3.6″. Indexes 0 and 1 are not used. Scale is in ppm, so 2.5 becomes K =
                // 1.0000025.
                d.SPs.sWX = datum[2] * 3600;
                d.SPs.sWY = datum[3] * 3600;
                d.SPs.sWZ = datum[4] * 3600;
                d.SPs.DX = datum[5];
                d.SPs.DY = datum[6];
                d.SPs.DZ = datum[7];
                d.SPs.K = 1 + datum[8] * 1e-6;
            }
            // 有旋转或尺度用七参数，只有平移用三参数；椭球不同而无参数时以零平移换到当地椭球。
            if (d.SPs.sWX != 0 || d.SPs.sWY != 0 || d.SPs.sWZ != 0 || d.SPs.K != 1)
                d.ConvertModel = 1;
            else if (d.SPs.DX != 0 || d.SPs.DY != 0 || d.SPs.DZ != 0 || d.LocalEllips != d.SouceEllips)
                d.ConvertModel = 2;
            if (proj != null)
            {
                // Only transverse Mercator (type '3') is mapped, and it is mapped onto the Gauss
                // model.
                if (projType != '3')
                    throw new NotSupportedException(dcPath);
                d.ProjModel = (int)Coord.ProjectionEnum.Gauss;
                // Converts degrees to radians; proj[2] and proj[5] are the blank fields and are
                // not read.
                d.PPs.Lo = proj[1] * Math.PI / 180;
                d.PPs.K = proj[6];
                d.PPs.Eath = proj[4];
                // 北加常数取赤道处的值：原点纬度处的北坐标为文件中的北加常数。
                QUADATIAEllipsoid e = tempPar.pEllipser[d.ConvertModel != 0 ? d.LocalEllips : d.SouceEllips];
                double h = 0, x0 = 0, y0 = 0;
                // x0 is the projected north coordinate of the origin latitude on the central
                // meridian, computed before PPs.North is set. Subtracting it makes that point come
                // out at the file's false northing. For example, if the origin latitude projects
                // to 4,000,000 m and the file northing is 100,000, North becomes −3,900,000.
                Coord.Btox(Coord.ProjectionEnum.Gauss, e.A, e.F, d.PPs, proj[0] * Math.PI / 180, d.PPs.Lo, ref h, ref x0, ref y0, 0, 0);
                d.PPs.North = proj[3] - x0;
            }
            if (hor != null)
            {
                // PaneModel 2 selects TFPs.
                d.PaneModel = 2;
                d.TFPs.X0 = hor[0];
                d.TFPs.Y0 = hor[1];
                d.TFPs.DX = hor[2];
                d.TFPs.DY = hor[3];
                // The file's rotation is counterclockwise in the east-north plane. Apply rotates
                // with x as north and y as east, where a positive T turns north toward east, so
                // the sign is flipped before converting degrees to radians.
                d.TFPs.T = -hor[4] * Math.PI / 180;
                d.TFPs.K = hor[5];
            }
            if (ver != null)
            {
                // 异常在校正前的投影坐标上是线性的：取原点处的值与沿 x、y 各 1 米的增量。
                d.HeightModel = 1;
                d.HFixModel = (int)Coord.HFixEnum.平面;
                // The fit is centred on the horizontal origin when a horizontal adjustment exists,
                // and on the vertical origin otherwise.
                d.HPs.X0 = d.PaneModel == 2 ? d.TFPs.X0 : ver[0];
                d.HPs.Y0 = d.PaneModel == 2 ? d.TFPs.Y0 : ver[1];
                // Apply is affine and the vertical model is linear, so three samples give the
                // plane exactly: A at the centre, and B and C as the change per metre in x and y.
                // For example, a constant of 0.5 with both tilts 0 gives A = −0.5 and B = C = 0.
                d.HPs.A = DCAnomaly(d, ver, d.HPs.X0, d.HPs.Y0);
                d.HPs.B = DCAnomaly(d, ver, d.HPs.X0 + 1, d.HPs.Y0) - d.HPs.A;
                d.HPs.C = DCAnomaly(d, ver, d.HPs.X0, d.HPs.Y0 + 1) - d.HPs.A;
            }
            return d;
        }

        /// <summary>.dc 行中从 start 起的 count 个 16 字符数值字段，空字段为 0。</summary>
        private static double[] DCFields(string line, int start, int count)
        {
            double[] v = new double[count];
            for (int i = 0; i < count; i++)
            {
                // Field i begins 16·i characters after start: with start 5 and i = 2, it begins at
                // column 37. A field cut off by the line end is shorter, and one past the end is
                // empty and stays 0.
                int s = start + 16 * i;
                string f = s < line.Length ? line.Substring(s, Math.Min(16, line.Length - s)).Trim() : string.Empty;
                // Non-empty text that is not a number throws, which makes the public ReadDC2Datum
                // report ok = false.
                if (f.Length > 0 && !TryNum(f, out v[i]))
                    throw new FormatException(line);
            }
            return v;
        }

        /// <summary>椭球列表中与 (a, 1/f) 相同的椭球的序号。</summary>
        private static int DCEllipse(QUADATIATempPar tempPar, double a, double f, string dcPath)
        {
            for (int i = 0; i < tempPar.pEllipser.Length; i++)
                if (Math.Abs(tempPar.pEllipser[i].A - a) < 1e-3 && Math.Abs(tempPar.pEllipser[i].F - f) < 5e-7)
                    return i;
            // An ellipsoid that is not in the table cannot be stored as an index, so the file is
            // rejected.
            throw new NotSupportedException(dcPath);
        }

        /// <summary>校正前的投影坐标 (x, y) 处垂直校正对应的高程异常 ζ = -(常数 + 北倾·ΔN + 东倾·ΔE)。</summary>
        private static double DCAnomaly(QUADATIADatumPar d, double[] ver, double x, double y)
        {
            // Tilts are defined on adjusted coordinates, so the pre-adjustment point is first
            // moved through TFPs. d is only read here; x and y are local copies.
            if (d.PaneModel == 2)
                d.TFPs.Apply(ref x, ref y);
            // Tilts are in ppm per metre of offset, so 10 ppm over 1000 m adds 0.01 m.
            return -(ver[2] + ver[3] * 1e-6 * (x - ver[0]) + ver[4] * 1e-6 * (y - ver[1]));
        }

        private static void SetOrigin(QUADATIAOriginFourPar p, double[] v)
        {
            p.X0 = v[0]; p.Y0 = v[1]; p.DX = v[2]; p.DY = v[3]; p.K = v[4]; p.T = v[5];
        }

        private static string Join(params double[] v)
        {
            string[] s = new string[v.Length];
            for (int i = 0; i < v.Length; i++)
                s[i] = v[i].ToString("R", CultureInfo.InvariantCulture);
            return string.Join(",", s);
        }

        private static double[] Nums(string text, int count)
        {
            string[] f = text.Split(',');
            // Extra fields are ignored; too few throw.
            if (f.Length < count)
                throw new FormatException(text);
            double[] v = new double[count];
            for (int i = 0; i < count; i++)
                if (!TryNum(f[i], out v[i]))
                    throw new FormatException(text);
            return v;
        }

        private static bool TryNum(string s, out double v)
        {
            // The Float style allows a sign, an exponent and surrounding whitespace. The invariant
            // culture means a comma is never read as a decimal mark, which keeps it free as the
            // field separator.
            return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
        }
    }
}
