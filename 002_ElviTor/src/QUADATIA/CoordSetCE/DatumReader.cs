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
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split(',');
                double a, inv;
                if (f.Length >= 3 && TryNum(f[1], out a) && TryNum(f[2], out inv))
                    list.Add(new QUADATIAEllipsoid(f[0].Trim(), a, inv));
            }
            return list.Count > 0 ? list.ToArray() : QUADATIATempPar.DefaultEllipses();
        }

        /// <summary>基准文件的完整路径；名称可带或不带 .dam。</summary>
        public static string DatumFile(string projPath, string name)
        {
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
            if (string.IsNullOrEmpty(name) || !File.Exists(file))
            {
                ok = false;
                return d;
            }
            try
            {
                foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
                {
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
                d.pXYGrid = ReadGrid(geoPath, d.XYGridFile);
                d.pHFixGrid = ReadGrid(geoPath, d.HFixGridFile);
                ok = true;
                return d;
            }
            catch (FormatException)
            {
                ok = false;
                return new QUADATIADatumPar();
            }
        }

        /// <summary>写项目基准（ReadProjectDatumPar 的逆）。</summary>
        public static bool SaveProjectDatumPar(string projPath, string name, QUADATIADatumPar d)
        {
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
        /// Trimble .dc 任务文件中的坐标系统记录的格式无从得知，不读取。
        /// </summary>
        public static QUADATIADatumPar ReadDC2Datum(string dcPath, QUADATIATempPar tempPar)
        {
            throw new NotSupportedException(dcPath);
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
            return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
        }
    }
}
