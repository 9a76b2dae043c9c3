using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 全局文档: the settings, the open project and the receiver, shared by every screen, and
    /// the small helpers they use.
    /// </summary>
    public static class Document
    {
        /// <summary>
        /// Name given to EnvironmentSetting; "MobileStation" keeps the projects directly in
        /// "...\Projects\System Backup".
        /// </summary>
        private const string ProgramName = "MobileStation";

        public static readonly SurveySetting SurveySet;
        public static readonly MySetting MySet;
        public static readonly ProjectDocument ProjectData;
        public static readonly EnvironmentSetting EnvironmentSet;

        /// <summary>
        /// Encoding of the exported and imported point files (GB2312 on the Chinese handheld).
        /// </summary>
        public static readonly Encoding SystemEncoding = Encoding.GetEncoding(936);

        static Document()
        {
            // LoadConfig reads back into SurveySet, ProjectData and EnvironmentSet, so all three
            // are assigned before it runs.
            SurveySet = new SurveySetting();
            MySet = new MySetting();
            ProjectData = new ProjectDocument();
            EnvironmentSet = new EnvironmentSetting(ProgramName);
            EnvironmentSet.LoadConfig();

            // The last project is reopened; when it cannot be, a project of that name is made.
            if (!ProjectData.Open(EnvironmentSet.ProjectName, EnvironmentSet.ProjectPath, EnvironmentSet.PointLibraryPath))
            {
                ProjectData.Create(EnvironmentSet.ProjectName, EnvironmentSet.ProjectPath, EnvironmentSet.PointLibraryPath, string.Empty);
            }
        }

        #region 接收机
        /// <summary>
        /// The current receiver. It is replaced through EnvironmentSet.Gps.
        /// </summary>
        public static DallaRia Gps
        {
            get { return EnvironmentSet.Gps; }
        }

        public static ProtocolGps Analyzer
        {
            get { return Gps.DataAnalyzer; }
        }

        public static GpsData GpsMsg
        {
            get { return Gps.DataAnalyzer.Msg; }
        }

        public static DallaRiaSetting GpsQuadatiaMsg
        {
            get { return Gps.QuadatiaCmd.Setting; }
        }

        public static WirelessSetting GpsQuadatiaWireless
        {
            get { return Gps.QuadatiaCmd.Msg.Wireless; }
        }

        public static ICommunication Comm
        {
            get { return Gps.Comm; }
        }

        /// <summary>
        /// Shows the connection dialog and returns the receiver it makes, or null.
        /// </summary>
        public static DallaRia GetGps(Form owner, bool isShowHpcConfig)
        {
            return DallaRiaFactory.CreateByForm(owner, ApplyColor, isShowHpcConfig);
        }

        /// <summary>
        /// Paints a control that the libraries create (the receiver dialogs) in the current colour scheme.
        /// </summary>
        public static void ApplyColor(object sender, EventArgs e)
        {
            ColorSchemes.CurrentScheme.ApplyToControl(sender as Control);
        }
        #endregion

        #region 坐标转换
        public static void BLH2XYh(BLH blh, ref XYH xyh)
        {
            ProjectData.PosConvert.BLH2xyh(blh, ref xyh);
        }

        public static void BLH2XYh(double B, double L, double H, ref double x, ref double y, ref double h)
        {
            ProjectData.PosConvert.BLH2xyh(B, L, H, ref x, ref y, ref h);
        }

        public static void xyh2BLH(XYH xyh, ref BLH blh)
        {
            ProjectData.PosConvert.xyh2BLH(xyh, ref blh);
        }

        public static void xyh2BLH(double x, double y, double h, ref double B, ref double L, ref double H)
        {
            ProjectData.PosConvert.xyh2BLH(x, y, h, ref B, ref L, ref H);
        }
        #endregion

        #region 文件对话框
        public static DialogResult SelectFile(Control owner, bool isOpen, string filter, string caption, ref FileDialogResult result)
        {
            return SelectFile(owner, isOpen, true, filter, caption, null, ref result);
        }

        /// <summary>
        /// navigable false keeps the dialog in its start folder.
        /// </summary>
        public static DialogResult SelectFile(Control owner, bool isOpen, bool navigable, string filter, string caption, ref FileDialogResult result)
        {
            return SelectFile(owner, isOpen, navigable, filter, caption, null, ref result);
        }

        public static DialogResult SelectFile(Control owner, bool isOpen, string filter, string caption, string initPath, ref FileDialogResult result)
        {
            return SelectFile(owner, isOpen, true, filter, caption, initPath, ref result);
        }

        private static DialogResult SelectFile(Control owner, bool isOpen, bool navigable, string filter, string caption, string initPath, ref FileDialogResult result)
        {
            using (MyFileDialog dlg = new MyFileDialog(owner))
            {
                dlg.IsSave = !isOpen;
                dlg.TvEnable = navigable;
                dlg.Filter = filter;
                dlg.Caption = caption;
                if (initPath != null)
                {
                    dlg.InitPath = initPath;
                }
                DialogResult ret = dlg.ShowDialog();
                result = dlg.MyResult;
                return ret;
            }
        }

        /// <summary>
        /// Lets the user pick a file from the list of those in basePath.
        /// </summary>
        public static DialogResult SelectFile(Control owner, string filter, string caption, string basePath, ref ListFileDialogResult result)
        {
            using (MyListFileDialog dlg = new MyListFileDialog(owner))
            {
                dlg.Filter = filter;
                dlg.Caption = caption;
                dlg.InitPath = basePath;
                DialogResult ret = dlg.ShowDialog();
                result = dlg.MyResult;
                return ret;
            }
        }
        #endregion

        #region 文本解析
        /// <summary>
        /// Reads one value of Config.ini. tag is "[SECTION]KEY". It finds, in this order, a line
        /// "[SECTION]KEY=value"; with an empty KEY, the rest of the line "[SECTION]..."; or a line
        /// "[SECTION]" followed by lines "KEY=value" up to the next line that starts with "[".
        /// Returns "" when nothing matches.
        /// </summary>
        public static string GetField(string text, string tag)
        {
            int end = tag.IndexOf(']') + 1;
            string section = tag.Substring(0, end);
            string key = tag.Substring(end);
            string[] lines = text.Split('\n');

            foreach (string raw in lines)
            {
                string line = raw.TrimEnd('\r');
                if (line.StartsWith(section))
                {
                    string rest = line.Substring(section.Length);
                    if (key.Length == 0)
                    {
                        return rest;
                    }
                    if (rest.StartsWith(key + "="))
                    {
                        return rest.Substring(key.Length + 1);
                    }
                }
            }

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].TrimEnd('\r') != section)
                {
                    continue;
                }
                for (int j = i + 1; j < lines.Length && !lines[j].StartsWith("["); j++)
                {
                    string line = lines[j].TrimEnd('\r');
                    if (line.StartsWith(key + "="))
                    {
                        return line.Substring(key.Length + 1);
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 0 for an empty or bad value.
        /// </summary>
        public static int ParseInt(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }

        /// <summary>
        /// 0 for an empty or bad value.
        /// </summary>
        public static double ParseDouble(string text)
        {
            double value;
            return double.TryParse(text, out value) ? value : 0;
        }

        /// <summary>
        /// Reads the "yyyy-MM-dd HH:mm:ss" that SaveConfig writes; a bad value gives the current time.
        /// </summary>
        public static DateTime ParseDateTime(string text)
        {
            DateTime value;
            if (DateTime.TryParseExact(text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            return DateTime.Now;
        }

        /// <summary>
        /// Splits a point name into its family and its trailing number: "PT12" gives "PT" and 12,
        /// "PT" gives "PT" and 0.
        /// </summary>
        public static void ParseName(string name, out int id, out string family)
        {
            int start = name.Length;
            while (start > 0 && char.IsDigit(name[start - 1]))
            {
                start--;
            }
            // A number too long for an int stays part of the family.
            if (start < name.Length && int.TryParse(name.Substring(start), out id))
            {
                family = name.Substring(0, start);
            }
            else
            {
                id = 0;
                family = name;
            }
        }

        /// <summary>
        /// The folder of path with one trailing "\": path itself when it is a folder, otherwise
        /// the folder that holds it.
        /// </summary>
        public static string GetPath(string path)
        {
            if (Directory.Exists(path))
            {
                return path.TrimEnd('\\', '/') + @"\";
            }
            int index = path.LastIndexOfAny(new char[] { '\\', '/' });
            return index < 0 ? string.Empty : path.Substring(0, index) + @"\";
        }
        #endregion

        /// <summary>
        /// Called last on exit: saves the settings and closes the receiver, then the project,
        /// then the survey settings.
        /// </summary>
        public static void Release()
        {
            EnvironmentSet.Dispose();
            ProjectData.Dispose();
            SurveySet.Dispose();
            MySet.Dispose();
        }
    }
}
