using System;
using System.Globalization;
using System.IO;
using System.Text;
using QUADATIA.CoordSetCE;
using QUADATIA.Data;

namespace ElviTor
{
    /// <summary>
    /// 当前工程: the point libraries, the coordinate system and the corrections of the open
    /// project. The project is the folder ProjectPath. It holds Project.prj, the datum file
    /// &lt;DatumName&gt;.dam and the folder PointLibrary.lib with the libraries.
    /// Project.prj is text in the style of Config.ini, one "[SECTION]KEY=value" a line:
    /// the datum name, the library files, the two corrections, the base station and the
    /// point numbering.
    /// </summary>
    public class ProjectDocument : IProjectData
    {
        public const string ProjectFileName = "Project.prj";
        private const string ProjectVersion = "1";

        public Convertor PosConvert = new Convertor();
        public StorePointCollection ListStore = new StorePointCollection();
        public StakePointCollection ListStake = new StakePointCollection();
        public ControlPointCollection ListControl = new ControlPointCollection();
        public CrossSectionPointCollection ListCrossSection = new CrossSectionPointCollection();

        /// <summary>
        /// 平面改正 (plane shift)
        /// </summary>
        public TruckPoint truckpt = new TruckPoint();
        /// <summary>
        /// 基站改正 (geodetic shift)
        /// </summary>
        public RegulatePoint Regulate = new RegulatePoint();
        public string baseName = string.Empty;
        public BLH basePosition;

        /// <summary>
        /// Folder of the open project; empty while none is open.
        /// </summary>
        private string projectPath = string.Empty;

        #region IProjectData
        /// <summary>
        /// Makes a new project in projectPath with empty libraries. The coordinate system and
        /// the corrections in memory are kept: the datum in memory is saved under datumName, or
        /// under the project's name when datumName is empty.
        /// A folder that already holds a project is left alone and false returned.
        /// </summary>
        public bool Create(string project, string projectPath, string dataPath)
        {
            return Create(project, projectPath, dataPath, PosConvert.DatumName);
        }

        public bool Create(string project, string projectPath, string dataPath, string datumName)
        {
            try
            {
                if (File.Exists(projectPath + @"\" + ProjectFileName))
                {
                    return false;
                }
                Directory.CreateDirectory(projectPath);
                Directory.CreateDirectory(dataPath);

                // A project made without a datum name gives its datum the project's name, as 另存为 does.
                if (datumName == string.Empty)
                {
                    datumName = project;
                }
                DatumReader.SaveProjectDatumPar(projectPath, datumName, PosConvert.PanDatumPar);
                SetPaths(projectPath);
                PosConvert.DatumName = datumName;
                PosConvert.Load();

                ListStore.CreateFile(DefaultFile(ListStore.DefaultFileName, ListStore.ExtName, dataPath));
                ListStake.CreateFile(DefaultFile(ListStake.DefaultFileName, ListStake.ExtName, dataPath));
                ListControl.CreateFile(DefaultFile(ListControl.DefaultFileName, ListControl.ExtName, dataPath));
                ListCrossSection.CreateFile(DefaultFile(ListCrossSection.DefaultFileName, ListCrossSection.ExtName, dataPath));

                this.projectPath = projectPath;
                SaveProject();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the project in projectPath: its settings, then its libraries. A library whose
        /// file is gone starts empty.
        /// </summary>
        public bool Open(string project, string projectPath, string dataPath)
        {
            string text = ReadProjectFile(projectPath);
            if (text == null)
            {
                return false;
            }
            Apply(text, projectPath);
            OpenLibrary(ListStore, Document.GetField(text, "[LIBRARY]Store"), DefaultFile(ListStore.DefaultFileName, ListStore.ExtName, dataPath));
            OpenLibrary(ListStake, Document.GetField(text, "[LIBRARY]Stake"), DefaultFile(ListStake.DefaultFileName, ListStake.ExtName, dataPath));
            OpenLibrary(ListControl, Document.GetField(text, "[LIBRARY]Control"), DefaultFile(ListControl.DefaultFileName, ListControl.ExtName, dataPath));
            OpenLibrary(ListCrossSection, Document.GetField(text, "[LIBRARY]CrossSection"), DefaultFile(ListCrossSection.DefaultFileName, ListCrossSection.ExtName, dataPath));
            this.projectPath = projectPath;
            return true;
        }

        /// <summary>
        /// Saves the project file and leaves no project open.
        /// </summary>
        public bool Close()
        {
            SaveProject();
            projectPath = string.Empty;
            return true;
        }

        public void Dispose()
        {
            Close();
        }
        #endregion

        /// <summary>
        /// Reads the settings of another project (datum, corrections, base station) without
        /// opening its libraries; a Create that follows writes them under the new name.
        /// </summary>
        public bool LoadProject(string project, string projectPath, string dataPath)
        {
            string text = ReadProjectFile(projectPath);
            if (text == null)
            {
                return false;
            }
            Apply(text, projectPath);
            return true;
        }

        /// <summary>
        /// Writes Project.prj of the open project. The libraries are saved by their own screens.
        /// </summary>
        public void SaveProject()
        {
            if (projectPath == string.Empty)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("[PROJECT VERSION]" + ProjectVersion + "\n");
            sb.Append("[DATUM NAME]" + PosConvert._DatumName + "\n");
            sb.Append("[LIBRARY]Store=" + ListStore.FileFullPath + "\n");
            sb.Append("[LIBRARY]Stake=" + ListStake.FileFullPath + "\n");
            sb.Append("[LIBRARY]Control=" + ListControl.FileFullPath + "\n");
            sb.Append("[LIBRARY]CrossSection=" + ListCrossSection.FileFullPath + "\n");
            sb.Append("[Regulate]Point=" + Regulate.ToString() + "\n");
            sb.Append("[TruckPoint]Point=" + truckpt.ToString() + "\n");
            sb.Append("[Base]Name=" + baseName + "\n");
            sb.Append("[Base]Position=" + string.Format(CultureInfo.InvariantCulture, "{0:R},{1:R},{2:R}", basePosition.B, basePosition.L, basePosition.H) + "\n");
            sb.Append("[Point]Family=" + Document.SurveySet.PointFamilyName + "\n");
            sb.Append("[Point]ID=" + Document.SurveySet.PointID.ToString() + "\n");

            TextWriter writer = File.CreateText(projectPath + @"\" + ProjectFileName);
            writer.Write(sb.ToString());
            writer.Close();
        }

        #region Private
        /// <summary>
        /// null when the folder holds no project file.
        /// </summary>
        private static string ReadProjectFile(string projectPath)
        {
            string fullPath = projectPath + @"\" + ProjectFileName;
            if (!File.Exists(fullPath))
            {
                return null;
            }
            TextReader reader = File.OpenText(fullPath);
            string text = reader.ReadToEnd();
            reader.Close();
            return text;
        }

        /// <summary>
        /// Takes the settings of a project file; a missing or unreadable value gives its default.
        /// </summary>
        private void Apply(string text, string projectPath)
        {
            SetPaths(projectPath);
            PosConvert.DatumName = Document.GetField(text, "[DATUM NAME]");
            PosConvert.Load();

            if (!RegulatePoint.TryParse(Document.GetField(text, "[Regulate]Point"), out Regulate))
            {
                Regulate = new RegulatePoint();
            }
            if (!TruckPoint.TryParse(Document.GetField(text, "[TruckPoint]Point"), out truckpt))
            {
                truckpt = new TruckPoint();
            }

            baseName = Document.GetField(text, "[Base]Name");
            basePosition = new BLH();
            string[] blh = Document.GetField(text, "[Base]Position").Split(',');
            if (blh.Length == 3)
            {
                double.TryParse(blh[0], NumberStyles.Float, CultureInfo.InvariantCulture, out basePosition.B);
                double.TryParse(blh[1], NumberStyles.Float, CultureInfo.InvariantCulture, out basePosition.L);
                double.TryParse(blh[2], NumberStyles.Float, CultureInfo.InvariantCulture, out basePosition.H);
            }

            string family = Document.GetField(text, "[Point]Family");
            if (family != string.Empty)
            {
                Document.SurveySet.PointFamilyName = family;
                Document.SurveySet.PointID = Document.ParseInt(Document.GetField(text, "[Point]ID"));
            }
        }

        /// <summary>
        /// The coordinate system files: the ellipsoid list beside the program, the geoid files in
        /// its Geo folder and the datum in the project folder.
        /// </summary>
        private void SetPaths(string projectPath)
        {
            PosConvert.SysPath = Document.GetPath(Document.EnvironmentSet.ApplicationPath + @"\");
            PosConvert.GeoPath = PosConvert.SysPath + @"Geo\";
            PosConvert.ProjectPath = projectPath;
        }

        /// <summary>
        /// dataPath\DefaultFileName, with the extension the library requires.
        /// </summary>
        private static string DefaultFile(string defaultFileName, string extName, string dataPath)
        {
            if (!defaultFileName.EndsWith("." + extName, StringComparison.OrdinalIgnoreCase))
            {
                defaultFileName += "." + extName;
            }
            return dataPath + @"\" + defaultFileName;
        }

        private static void OpenLibrary<T>(DataCollection<T> library, string savedPath, string defaultPath)
        {
            // Cleared first: LoadFile of a missing file saves the list it holds.
            library.Clear();
            library.FileFullPath = savedPath != string.Empty && File.Exists(savedPath) ? savedPath : defaultPath;
            library.LoadFile();
        }
        #endregion
    }
}
