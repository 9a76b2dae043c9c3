/*
 * Keeps the application's settings and runtime context: the project folder layout, the GPS
 * receiver object, rover and base antenna parameters, the list of recent projects, and the display
 * and survey flags. The constructor works out ProjectRoot from the application path and creates
 * that folder. LoadConfig reads Config.ini from the application folder. Its blocks are gated by
 * the file's version number, and it fills this object as well as shared state reached through
 * Document (SurveySet, the encryption context, static point lists). SaveConfig writes every value
 * back in the version 18 layout, and Dispose calls it before closing the receiver.
 */
namespace ElviTor
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using QUADATIA;
    using QUADATIA.Data;
    using QUADATIA.UI.Controls;
    using System.Windows.Forms;
    using QUADATIA.CommunicationLibrary;
    using ElviTor.Properties;
    using QUADATIA.Win32;

    /// <summary>
    /// Several members read or write Document.EnvironmentSet, Document.Gps and Document.SurveySet
    /// instead of this instance, so the effect depends on which object Document holds at the time.
    /// </summary>
    public class EnvironmentSetting : IDisposable
    {
        /// <summary>
        /// Assigned only by the constructor, through the private ProjectRoot setter.
        /// </summary>
        private string _projectRoot = string.Empty;
        /// <summary>
        /// Default project name. LoadConfig replaces it with the first entry of the history list
        /// when that list is not empty.
        /// </summary>
        private string _projectName = "System Backup";
        private string _projectPath = string.Empty;
        /// <summary>
        /// Backing value for MessageMode. It starts true and is replaced only through the
        /// MessageMode setter.
        /// </summary>
        private bool _messagemode = true;

        #region variables

        /// <summary>
        /// Filled by GetSystemInfo. PPCBatteryFlag reads its BatteryFlag, so the value is only as
        /// fresh as the last GetSystemInfo call.
        /// </summary>
        public Win32API.SYSTEM_POWER_STATUS powerStatus;
        public Win32API.MemoryStatus memstatus;

        /// <summary>
        /// These three are filled together by GetSystemInfo from GetDiskFreeSpaceEx for
        /// QUADATIA_IO.CurrentPath, so they describe the volume that holds the application.
        /// </summary>
        public long spaceAvailable;
        public long spaceTotal;
        public long spaceFree;

        /// <summary>
        /// This field initializer builds a receiver object that the constructor replaces straight
        /// away with one that uses a PC link.
        /// </summary>
        public DallaRia Gps = DallaRiaFactory.FromGpsType(GpsCfg.QUADATIA_Type.OEM);
        public CoordinateGeometry.DirectionRobustEstimateFilter DirectionFilter = new CoordinateGeometry.DirectionRobustEstimateFilter(5);

        /// <summary>
        /// 流动站工作模式下的Gps天线参数
        /// </summary>
        public GpsAntenna AntRover = new GpsAntenna();
        /// <summary>
        /// 基准站工作模式下的Gps天线参数
        /// </summary>
        public GpsAntenna AntBase = new GpsAntenna();

        /// <summary>
        /// UpdateGPSConfig refreshes the Oem base and rover sets from the receiver. It reaches them
        /// through Document.EnvironmentSet, not through this.
        /// </summary>
        public BaseProperty OemBaseSet = new BaseProperty();

        public QuadatiaBaseProperty QuadatiaBaseSet = new QuadatiaBaseProperty();

        public RoverProperty OemRoverSet = new RoverProperty();

        public QuadatiaRoverProperty QuadatiaRoverSet = new QuadatiaRoverProperty();

        /// <summary>
        /// Recent projects, most recent first. AddToProjectHistoryList moves a name to index 0, and
        /// LoadConfig takes index 0 as the current ProjectName. SaveConfig writes the entries in
        /// order as PRJ_0, PRJ_1 and so on, and CheckHistoryList drops entries whose Project.prj is
        /// missing.
        /// </summary>
        public List<string> HistoryPrjList = new List<string>();


        /// <summary>
        /// LogWrite and LogWriteLine read this path. LogFilePath exposes it, and no member shown
        /// here assigns it.
        /// </summary>
        private string _logFilePath = string.Empty;

        #endregion variables

        #region Configuration members

        /// <summary>
        /// Read from "[DATUM NAME]" in a version 1 config and always written back by SaveConfig.
        /// </summary>
        private string lastDatumName = string.Empty;
        private bool _isUsingVKB;
        private bool _isKeepBackLightOn;
        private bool _isEndWizard = false;
        private bool _isShowHpcConfig = true;

        private bool _speedForStart = true;
        /// <summary>
        /// Both flags start true. A config of version 10 or later overwrites them with whether the
        /// stored value is "ON".
        /// </summary>
        private bool _isUpdataControlPtLib = true;
        private bool _isUpdataStakePtLib = true;

        private bool _updataPointLib;
        private bool _roverMode;
        public bool IsAllPtInline = false;
        /// <summary>
        /// These defaults survive loading whenever the config is older than version 12 or the
        /// matching [Format] field is empty. Otherwise LoadConfig overwrites them with int.Parse of
        /// the stored text.
        /// </summary>
        public int BLFormatIndex = 3;
        public int PrecisionIndex = 4;
        public int SplitterIndex = 1;
        /// <summary>
        /// The getter returns the stored value, not the device flag. The setter pushes the value to
        /// Document.Gps.IsMessageMode only when the two differ, and then always stores it.
        /// </summary>
        public bool MessageMode
        {
            get{return _messagemode; }
            set 
            {
                if (value != Document.Gps.IsMessageMode)
                {
                    Document.Gps.IsMessageMode = value;
                }
                _messagemode= value; 
            }
        }

        private bool _isSetBase = true;
        private string _prjName = string.Empty;
       
        /// <summary>
        /// Chooses the antenna from the receiver work mode reported by Document.GpsQuadatiaMsg.
        /// RoverStation picks AntRover, and every other mode, including BaseStation, picks AntBase.
        /// </summary>
        public GpsAntenna AntCurrent
        {
            get
            {
                if (Document.GpsQuadatiaMsg.WorkMode == WorkMode.RoverStation)
                {
                    return this.AntRover;
                }
                else
                {
                    return this.AntBase;
                }
            }
            // The setter stores the object returned by value.Clone() instead of value itself. A
            // null value throws NullReferenceException at that call.
            set
            {
                if (Document.GpsQuadatiaMsg.WorkMode == WorkMode.RoverStation)
                {
                    this.AntRover = value.Clone();
                    return;
                }
                else
                {
                    this.AntBase = value.Clone();
                }
            }
        }
        /// <summary>
        /// Extension of the project file Project.prj.
        /// </summary>
        public string Suffix_ProjectName = "prj";
        /// <summary>
        /// Defaults to true and is changed only through isDatumNameReadOnly. It is not saved to
        /// Config.ini.
        /// </summary>
        private bool _isDatumNameReadOnly=true;
        public bool isDatumNameReadOnly
        {
            get { return _isDatumNameReadOnly; }
            set { _isDatumNameReadOnly = value; }
        }
        private string _oldProName = string.Empty;

        public string OldProName
        {
            get { return _oldProName; }
            set { _oldProName = value; }
        }
        public bool RoverMode
        {
            get { return _roverMode; }
            set { _roverMode = value; }
        }
        public bool updataPointLib
        {
            get { return _updataPointLib; }
            set { _updataPointLib = value; }
        }
        public string prjNameWizard
        {
            get { return _prjName; }
            set { _prjName = value; }
        }
        public bool isSetBase
        {
            get { return _isSetBase; }
            set { _isSetBase = value; }
        }
        public bool IsEndWizard
        {
            get { return _isEndWizard; }
            set { _isEndWizard = value; }
        }
        /// <summary>
        /// The private setter means only the constructor fixes the root, so ProjectPath,
        /// ProjectFullPath, PointLibraryPath and CheckHistoryList all depend on what the
        /// constructor computed.
        /// </summary>
        public string ProjectRoot
        {
            get { return _projectRoot; }
            private set { _projectRoot = value; }
        }

        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }
        public string ProjectPath
        {
            // With root "\My Documents\ElviTor Road\Projects\System Backup" and name "Road1",
            // this gives "...\System Backup\Road1". ProjectFullPath then appends "\Project.prj".
            get { return ProjectRoot + @"\" + ProjectName; }
        }
        /// <summary>
        /// For project "Road1" under root R, this gives R\Road1\Project.prj. CheckHistoryList
        /// builds the same file name to test whether a history entry still exists.
        /// </summary>
        public string ProjectFullPath
        {
            get { return ProjectPath + @"\" + @"Project.prj"; }
        }
        public string LogFilePath { get { return _logFilePath; } }
        /// <summary>
        /// For root R and project "Road1", this gives R\Road1\PointLibrary.lib.
        /// </summary>
        public string PointLibraryPath { get { return string.Format(@"{0}\PointLibrary.lib", ProjectPath); } }

        /// <summary>
        /// Config.ini and Exception.txt are both placed in this folder, so writes there need the
        /// application folder to be writable.
        /// </summary>
        public string ApplicationPath { get { return QUADATIA_IO.CurrentPath; } }

        public bool SpeedForStart
        {
            get { return _speedForStart; }
            set { _speedForStart = value; }
        }

        public bool IsShowHpcConfig
        {
            get { return _isShowHpcConfig; }
            set { _isShowHpcConfig = value; }
        }

        public bool IsUsingVirtualKeyBoard
        {
            get { return _isUsingVKB; }
            set { _isUsingVKB = value; }
        }

        public bool IsUpdataControlPtLib
        {
            get { return _isUpdataControlPtLib; }
            set { _isUpdataControlPtLib = value; }
        }

        public bool IsUpdataStakePtLib
        {
            get { return _isUpdataStakePtLib; }
            set { _isUpdataStakePtLib = value; }
        }

        public bool IsKeepBackLightOn
        {
            get { return _isKeepBackLightOn; }
            set { _isKeepBackLightOn = value; }
        }

        ///<summary>
        ///PPC电源状态信息
        /// <remarks> Value from a GetSystemPowerStatus() call.</remarks>
        ///</summary>
        public Win32API.BatteryFlag PPCBatteryFlag
        {
            // Reads the cached power status, so it changes only after GetSystemInfo runs again.
            get 
            {
                return this.powerStatus.BatteryFlag;
            }
        }

        public string LastDatumName
        {
            get { return lastDatumName; }
            set { lastDatumName = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// ProgramName picks the folder under "Projects\System Backup". "MobileStation" uses that
        /// folder itself, and any other name gets its own subfolder.
        /// </summary>
        public EnvironmentSetting(string ProgramName)
        {
            // The greedy pattern matches from the start of the path through the last "\ElviTor
            // Road". For "\Storage Card\ElviTor Road\Bin" the match is "\Storage Card\ElviTor
            // Road".
            Match match = Regex.Match(ApplicationPath, @"^[\s\S]+([\\/]ElviTor Road){1,1}");
            // The match needs at least one character in front of the separator, so an application
            // path that begins with "\ElviTor Road" falls through to the else branch.
            if (match.Success == true)
            {
                // Example: a match of "\Storage Card\ElviTor Road" with ProgramName "Road" gives
                // "\Storage Card\ElviTor Road\Projects\System Backup\Road". With "MobileStation"
                // it stops at "...\System Backup".
                if (ProgramName == "MobileStation")
                {
                    this.ProjectRoot = match.Value + @"\Projects\System Backup";
                }
                else
                {
                    this.ProjectRoot = match.Value + @"\Projects\System Backup\" + ProgramName;
                }
            }
            else
            {
                // This fixed folder is used when the application path contains no "\ElviTor
                // Road"; off Windows CE it is the application folder.
                string documents = Environment.OSVersion.Platform == PlatformID.WinCE ? @"\My Documents\ElviTor Road" : ApplicationPath;
                // This uses the same naming rule as the matched branch, only with the fallback
                // base folder.
                if (ProgramName == "MobileStation")
                {
                    this.ProjectRoot = documents + @"\Projects\System Backup";
                }
                else
                {
                    this.ProjectRoot = documents + @"\Projects\System Backup\" + ProgramName;
                }
            }

            // This replaces the instance created by the field initializer with one that uses a PC
            // link, on the board that goes with the receiver model.
            Gps = DallaRiaFactory.FromGpsType(GpsCfg.QUADATIA_Type.OEM, GpsCfg.CommType.PC);

            //项目文件夹不存在时创建
            if (!Directory.Exists(this.ProjectRoot))
            {
                // Directory.CreateDirectory also creates any missing parent folders, so a fresh
                // device gets the whole Projects\System Backup chain.
                Directory.CreateDirectory(this.ProjectRoot);
            }
        }

        /// <summary>
        /// Returns false without changing anything when Config.ini is missing or has no "[CONFIG
        /// VERSION]" value. Otherwise it returns true after loading. Each block runs when the file
        /// version is at least that block's number, so a version 5 file fills blocks 1 through 5
        /// and leaves later settings at their current values.
        /// </summary>
        public bool LoadConfig()
        {
            string configFullPath = ApplicationPath + @"\Config.ini";
            if (File.Exists(configFullPath) == false)
            {
                return false;
            }

            // The whole file is read into one string, and every later lookup goes through
            // Document.GetField on that text.
            TextReader reader = File.OpenText(configFullPath);
            string configText = reader.ReadToEnd();
            reader.Close();

            string strVer = Document.GetField(configText, "[CONFIG VERSION]");
            if (strVer == string.Empty)
            {
                return false;
            }

            // double.Parse uses the current culture and throws FormatException on text that is not
            // a number, so a corrupted version value stops loading with an exception instead of
            // returning false.
            double dVer = double.Parse(strVer);

            #region version 1.0

            if (dVer >= 1.0)
            {
                int index = 0;
                string prjName;
                // Reads PRJ_0, PRJ_1 and so on until the first empty value, so a gap ends the
                // list. Entries are added to whatever HistoryPrjList already holds, and nothing
                // here clears it first.
                for (;;)
                {
                    prjName = Document.GetField(configText, @"[HISTORY PRJ LIST]PRJ_" + index.ToString());
                    if (prjName == string.Empty)
                    {
                        break;
                    }
                    this.HistoryPrjList.Add(prjName);
                    index++;
                }
                // The most recent project becomes the current project. With an empty history,
                // ProjectName keeps its earlier value.
                if (this.HistoryPrjList.Count > 0)
                {
                    this.ProjectName = this.HistoryPrjList[0];
                }

                this.IsUsingVirtualKeyBoard = (Document.GetField(configText, "[WINCE.NET RFS]VIRTUAL KEYBOARD") == "ON");

                AcceleratorManager.Enabled = (Document.GetField(configText, "[SETTING]ACCELERATOR KEY") == "ON");

                string colorSchemeType = Document.GetField(configText, "[COLOR SCHEME TYPE]");
                // "SchemeID" picks a built-in scheme by number. "IsCustomScheme" rebuilds the
                // colours from the comma list that SaveConfig writes as 8-digit hex ARGB values,
                // and an empty list leaves the current scheme as it is. Any other type, including
                // a missing one, selects scheme 0.
                if (colorSchemeType == "SchemeID")
                {
                    string schemeIDString = Document.GetField(configText, "[COLOR SCHEME ID]");
                    ColorSchemes.CurrentScheme = ColorSchemes.FromID(Document.ParseInt(schemeIDString));
                }
                else if (colorSchemeType == "IsCustomScheme")
                {
                    string customScheme = Document.GetField(configText, "[COLOR SCHEME CUSTOM]");
                    if (customScheme != "")
                    {
                        string[] colorsRGB = customScheme.Split(',');
                        ColorSchemes.CurrentScheme = ColorScheme.FromColors(colorsRGB);
                    }
                }
                else
                {
                    ColorSchemes.CurrentScheme = ColorSchemes.FromID(0);
                }

                this.LastDatumName = Document.GetField(configText, "[DATUM NAME]");
            }

            #endregion

            #region version 2.0

            // double.Parse throws on an empty field, so a version 2 or later file that lacks any
            // one of these keys makes LoadConfig throw part way through. Settings already applied
            // stay applied.
            if (dVer >= 2.0)
            {
                Document.SurveySet.HRMSTolerance = double.Parse(Document.GetField(configText, "[SETTING]HORIZONTAL TOLERANCE"));
                Document.SurveySet.VRMSTolerance = double.Parse(Document.GetField(configText, "[SETTING]VERTICAL TOLERANCE"));
                Document.SurveySet.StakeTolerance = double.Parse(Document.GetField(configText, "[SETTING]STAKE TOLERANCE"));
                Document.SurveySet.StakeReminderTolerance = double.Parse(Document.GetField(configText, "[SETTING]STAKE REMINDER TOLERANCE"));
                Document.SurveySet.RoadProjectionGoal = double.Parse(Document.GetField(configText, "[SETTING]ROAD PROJECTION GOAL"));
                // The stored integer is cast to GpsPositionType. SaveConfig writes the same
                // integer back with (int).
                Document.SurveySet.SolutionTolerance = (GpsPositionType)Document.ParseInt(Document.GetField(configText, "[SETTING]MINIMUM POSITION TYPE"));
                Document.SurveySet.CrossSectionSurveyTolerance = double.Parse(Document.GetField(configText, "[SETTING] END RECORD DISTANCE"));
            }

            #endregion

            #region version 3.0

            if (dVer >= 3.0)
            {
                this.SpeedForStart = Document.GetField(configText, "[SETTING]SPEED IS FOR START") == "ON";
            }

            #endregion

            #region version 4.0

            if (dVer >= 4.0)
            {
                Document.SurveySet.BLHorXYH = Document.ParseInt(Document.GetField(configText, "[SETTING]DATA REGION"));
                Document.SurveySet.IsPrintName = Document.GetField(configText, "[SETTING]PRINT NAME") == "ON";
                Document.SurveySet.IsPringDescription = Document.GetField(configText, "[SETTING]PRINT DESCRIPTION") == "ON";
                Document.SurveySet.IsRoadProjection = Document.GetField(configText, "[SETTING]ROAD PROJECTION") == "ON";
                Document.SurveySet.IsSoundon = Document.GetField(configText, "[SETTING]SOUND") == "ON";
                Document.SurveySet.IsAutoFocusCurrent = Document.GetField(configText, "[SETTING]AUTO FOCUS CURRENT") == "ON";
                Document.SurveySet.IsKeepFocusCurrent = Document.GetField(configText, "[SETTING]KEEP FOCUS ON CURRENT") == "ON";
                Document.SurveySet.IsRobustAzimuth = Document.GetField(configText, "[SETTING]ROBUST AZIMUTH") == "ON";
                Document.SurveySet.IsWalkingDirection = Document.GetField(configText, "[SETTING]WALKING DIRECTION") == "ON";
                Document.SurveySet.IsStakeStringByNorthEast = Document.GetField(configText, "[SETTING]STAKE STRING BY NORTH EAST") == "ON";
            }

            #endregion

            #region version 5.0

            if (dVer >= 5.0)
            {
                // The out arguments write straight into AntRover and AntBase, replacing the
                // instances made by the field initializers.
                GpsAntenna.TryParse(Document.GetField(configText, "[Rover]Antenna"), out AntRover);
                GpsAntenna.TryParse(Document.GetField(configText, "[Base]Antenna"), out AntBase);
            }

            #endregion

            #region version 6.0

            if (dVer >= 6.0)
            {
                // Expects a comma-separated integer list such as "1,3,7", as SaveConfig writes it.
                // An empty value adds nothing. Items are appended to the shared StoreIndex list,
                // and nothing here clears it first.
                string storeIndex = Document.GetField(configText, "[StorePoint]Index");
                if (storeIndex.Length > 0)
                {
                    string[] idx = storeIndex.Split(',');
                    if (idx.Length > 0)
                    {
                        foreach (string str in idx)
                        {
                            QUADATIA.Data.StorePoint.StoreIndex.Add(Document.ParseInt(str));
                        }
                    }
                }
            }

            #endregion

            #region version 7.0

            if (dVer >= 7.0)
            {
                //Control
                string controlImport = Document.GetField(configText, "[ControlPoint]Import");
                // Same comma-list format as the store index, appended to the static
                // ControlImportList.
                if (controlImport.Length > 0)
                {
                    string[] idx = controlImport.Split(',');
                    if (idx.Length > 0)
                    {
                        foreach (string str in idx)
                        {
                            QUADATIA.Data.ControlPoint.ControlImportList.Add(Document.ParseInt(str));
                        }
                    }
                }
                //Stake
                string stakeImport = Document.GetField(configText, "[StakePoint]Import");
                // Same format again, appended to the static StakeImportList.
                if (stakeImport.Length > 0)
                {
                    string[] idx = stakeImport.Split(',');
                    if (idx.Length > 0)
                    {
                        foreach (string str in idx)
                        {
                            QUADATIA.Data.StakePoint.StakeImportList.Add(Document.ParseInt(str));
                        }
                    }
                }
                
            }

            #endregion

            #region version 8.0

            if (dVer >= 8.0)
            {
                // Fills the encryption context held by the current project's coordinate converter.
                // IsUsing is set false before Load runs, and Load is called only when the stored
                // file path exists.
                EncryptContext ec = Document.ProjectData.PosConvert.EC;

                ec.ActiveCode = Document.GetField(configText, "[Encrypt]ActiveCode");
                ec.FilePath = Document.GetField(configText, "[Encrypt]FilePath");
                ec.Quadatia_UsingType = Document.ParseInt(Document.GetField(configText, "[Encrypt]Quadatia_UsingType"));
                ec.quadatia_L0 =Document.ParseDouble( Document.GetField(configText, "[Encrypt]quadatia_L0"));

                ec.IsUsing = false;
                if (File.Exists(ec.FilePath))
                {
                    ec.Load(ec.FilePath);
                }
            }

            #endregion

            #region version 9.0

            if (dVer >= 9.0)
            {
                // Goes through the MessageMode property, so the receiver's message mode is updated
                // as well as the stored flag.
                this.MessageMode = Document.GetField(configText, "[Setting]MessageMode") == "ON";
            }

            #endregion

            #region version 10.0

            if (dVer >= 10.0)
            {
                Document.SurveySet.AverageLimit.IsReachTime = Document.GetField(configText, "[Setting]IsReachTime") == "ON";
                Document.SurveySet.AverageLimit.TimeCount = Document.ParseInt(Document.GetField(configText, "[Setting]TimeCount"));
                Document.SurveySet.AverageLimit.IsEachPosType = Document.GetField(configText, "[Setting]IsEachPosType") == "ON";
                Document.SurveySet.AverageLimit.LowType = (GpsPositionType)Document.ParseInt(Document.GetField(configText, "[Setting]LowType"));
                Document.SurveySet.AverageLimit.IsReachRMS = Document.GetField(configText, "[Setting]IsReachRMS") == "ON";
                Document.SurveySet.AverageLimit.DeltaX = Document.ParseDouble(Document.GetField(configText, "[Setting]DeltaX"));
                Document.SurveySet.AverageLimit.DeltaY = Document.ParseDouble(Document.GetField(configText, "[Setting]DeltaY"));
                Document.SurveySet.AverageLimit.DeltaH = Document.ParseDouble(Document.GetField(configText, "[Setting]DeltaH"));
                this.IsUpdataControlPtLib = (Document.GetField(configText, "[Setting]IsUpdataControlPtLib") == "ON");
                this.IsUpdataStakePtLib = (Document.GetField(configText, "[Setting]IsUpdataStakePtLib") == "ON");
            }
            #endregion
            #region version 11.0

            if (dVer >= 11.0)
            {
                // Written through Document.EnvironmentSet, not this, like the other EnvironmentSet
                // fields in later blocks.
                Document.EnvironmentSet.IsAllPtInline = Document.GetField(configText, "[Setting]IsAllPtInline") == "ON";
            }

            #endregion

            #region version 12.0

            if (dVer >= 12.0)
            {
                Document.SurveySet.IsStakeNearestPoint = Document.GetField(configText, "[Setting]IsStakeNearestPoint") == "ON";
                Document.SurveySet.IsStationOFstakepointName = Document.GetField(configText, "[Setting]IsStationOFstakepointName") == "ON";
                // Each format index is optional. An empty field keeps the current value (defaults
                // 3, 4 and 1), and a non-empty one must parse as int or int.Parse throws.
                string format_str = Document.GetField(configText, "[Format]BLFormat");
                if (format_str != string.Empty)
                {
                    Document.EnvironmentSet.BLFormatIndex = int.Parse(format_str);
                }
                format_str = Document.GetField(configText, "[Format]Precision");
                if (format_str != string.Empty)
                {
                    Document.EnvironmentSet.PrecisionIndex = int.Parse(format_str);
                }
                format_str = Document.GetField(configText, "[Format]Splitter");
                if (format_str != string.Empty)
                {
                    Document.EnvironmentSet.SplitterIndex = int.Parse(format_str);
                }
            }

            #endregion

            #region version 13.0

            if (dVer >= 13.0)
            {
                this.IsShowHpcConfig = (Document.GetField(configText, "[Hpc]ShowConfig") == "ON");
                string coordTime = Document.GetField(configText, "[Setting]CoordTime");
                // A missing or empty time falls back to the moment of loading. SaveConfig writes
                // the value back as "yyyy-MM-dd HH:mm:ss".
                if (!string.IsNullOrEmpty(coordTime))
                {
                    this.CoordTime = Document.ParseDateTime(coordTime);
                }
                else
                {
                    this.CoordTime = DateTime.Now;
                }
            }

            #endregion

            #region version 14.0

            if (dVer >= 14.0)
            {
                Document.SurveySet.IsReCountCrossPtByStation = Document.GetField(configText, "[Setting]IsReCountCrossPtByStation") == "ON";
                Document.SurveySet.CrossPtSideValue = double.Parse(Document.GetField(configText, "[Setting]CrossPtSideValue"));
            }

            #endregion

            #region version 15.0

            if (dVer >= 15.0)
            {
                Document.SurveySet.PathRecordPace = double.Parse(Document.GetField(configText, "[Setting]PathRecordPace"));
                Document.SurveySet.InitialSpeed = double.Parse(Document.GetField(configText, "[Setting]InitialSpeed"));
                Document.EnvironmentSet.IsKeepBackLightOn = Document.GetField(configText, "[Setting]IsKeepBackLightOn") == "ON";
            }

            #endregion

            #region version 16.0

            if (dVer >= 16.0)
            {
                SurveySetting surveySet = Document.SurveySet;
                bool isShowXYH = Document.GetField(configText, "[Setting]IsShowXYH") == "ON";
                // The same flag is set on the static HDPoint.Isxyh and on the survey settings, so
                // both readers agree after loading.
                QUADATIA.Data.HDPoint.Isxyh = isShowXYH;
                surveySet.IsShowXYH = isShowXYH;
            }

            #endregion

            #region version 17.0

            if (dVer >= 17.0)
            {
                Document.SurveySet.IsReStakePt = Document.GetField(configText, "[Setting]IsReStakePt") == "ON";
            }

            #endregion

            #region version 18.0

            if (dVer >= 18.0)
            {
                Document.EnvironmentSet.StrDefaultAngle = Document.GetField(configText, "[Setting]DefaultAngle");
            }

            #endregion

            // Runs after the history has been read, so names whose Project.prj no longer exists
            // under ProjectRoot are dropped before anything uses the list.
            CheckHistoryList();

            return true;
        }

        /// <summary>
        /// Always writes the version 18 layout with every key, so the next LoadConfig runs all of
        /// its blocks. The file is rebuilt in memory and then replaces Config.ini completely. The
        /// method returns true, and I/O errors propagate as exceptions.
        /// </summary>
        public bool SaveConfig()
        {
            string configFullPath = ApplicationPath + @"\Config.ini";

            StringBuilder sb = new StringBuilder();

            sb.Append("[CONFIG VERSION]18\n");

            //project history list
            sb.Append("[HISTORY PRJ LIST]" + "\n");
            // Empty names are removed from HistoryPrjList itself while writing, and index only
            // advances on a kept entry, so PRJ_ numbers stay contiguous. Example: ["A", "", "B"]
            // writes PRJ_0=A and PRJ_1=B and leaves the list as ["A", "B"]. That matters because
            // LoadConfig stops at the first missing number.
            for (int index = 0; index < HistoryPrjList.Count; )
            {
                if (HistoryPrjList[index] == string.Empty)
                {
                    HistoryPrjList.RemoveAt(index);
                }
                else
                {
                    sb.Append(string.Format("PRJ_{0}={1}\n", index, HistoryPrjList[index]));
                    index++;
                }
            }

            sb.Append(string.Format("[WINCE.NET RFS]VIRTUAL KEYBOARD={0}\n", this.IsUsingVirtualKeyBoard ? "ON" : "OFF"));
            sb.Append(string.Format("[SETTING]SPEED IS FOR START={0}\n", this.SpeedForStart ? "ON" : "OFF"));
            sb.Append(string.Format("[SETTING]ACCELERATOR KEY={0}\n", AcceleratorManager.Enabled ? "ON" : "OFF"));

            //ColorScheme
            sb.Append("[COLOR SCHEME INFO]\n");
            if (ColorSchemes.CurrentScheme.IsCustomScheme)
            {
                sb.Append("[COLOR SCHEME TYPE]IsCustomScheme\n");
                sb.Append("[COLOR SCHEME CUSTOM]");
                // Writes ColorScheme.NumberOfColors values, each as 8 hex digits from ToArgb,
                // joined by commas with a newline after the last, which is the list LoadConfig
                // splits on ','.
                for (int index = 0; index < ColorScheme.NumberOfColors; index++)
                {
                    sb.Append(ColorSchemes.CurrentScheme.ColorList[index].ToArgb().ToString("X8"));
                    sb.Append(index == ColorScheme.NumberOfColors - 1 ? "\n" : ",");
                }
            }
            else
            {
                sb.Append("[COLOR SCHEME TYPE]SchemeID\n");
                sb.Append("[COLOR SCHEME ID]" + ColorSchemes.CurrentScheme.SchemeID.ToString() + "\n");
            }

            sb.Append(string.Format("[DATUM NAME]{0}\n", LastDatumName));

            sb.Append(string.Format("[Rover]Antenna={0}\n", AntRover.ToString()));
            sb.Append(string.Format("[Base]Antenna={0}\n", AntBase.ToString()));
            sb.Append(string.Format("[SETTING]HORIZONTAL TOLERANCE={0}\n", Document.SurveySet.HRMSTolerance));
            sb.Append(string.Format("[SETTING]VERTICAL TOLERANCE={0}\n", Document.SurveySet.VRMSTolerance));
            sb.Append(string.Format("[SETTING]STAKE TOLERANCE={0}\n", Document.SurveySet.StakeTolerance));
            sb.Append(string.Format("[SETTING]STAKE REMINDER TOLERANCE={0}\n", Document.SurveySet.StakeReminderTolerance));
            sb.Append(string.Format("[SETTING]ROAD PROJECTION GOAL={0}\n", Document.SurveySet.RoadProjectionGoal));
            sb.Append(string.Format("[SETTING]MINIMUM POSITION TYPE={0}\n", (int)Document.SurveySet.SolutionTolerance));
            sb.Append(string.Format("[SETTING] END RECORD DISTANCE={0}\n", Document.SurveySet.CrossSectionSurveyTolerance));
            sb.Append(string.Format("[SETTING]DATA REGION={0}\n", Document.SurveySet.BLHorXYH));
            sb.Append(string.Format("[SETTING]PRINT NAME={0}\n", Document.SurveySet.IsPrintName ? "ON" : "OFF"));
            sb.Append(string.Format("[SETTING]PRINT DESCRIPTION={0}\n", Document.SurveySet.IsPringDescription ? "ON" : "OFF"));
            sb.Append(string.Format("[SETTING]ROAD PROJECTION={0}\n", Document.SurveySet.IsRoadProjection ? "ON" : "OFF"));
            sb.Append(string.Format("[SETTING]SOUND={0}\n", Document.SurveySet.IsSoundon ? "ON" : "OFF"));
            sb.Append(string.Format("[SETTING]AUTO FOCUS CURRENT={0}\n", Document.SurveySet.IsAutoFocusCurrent ? "ON" : "OFF"));
            sb.Append(string.Format("[SETTING]KEEP FOCUS ON CURRENT={0}\n", Document.SurveySet.IsKeepFocusCurrent ? "ON" : "OFF"));
            sb.Append(string.Format("[SETTING]ROBUST AZIMUTH={0}\n", Document.SurveySet.IsRobustAzimuth ? "ON" : "OFF"));
            sb.Append(string.Format("[SETTING]WALKING DIRECTION={0}\n", Document.SurveySet.IsWalkingDirection ? "ON" : "OFF"));
            sb.Append(string.Format("[SETTING]STAKE STRING BY NORTH EAST={0}\n", Document.SurveySet.IsStakeStringByNorthEast ? "ON" : "OFF"));
            // Builds a comma list and trims the trailing comma. Example: {2, 5} gives "2,5", and
            // an empty list writes "Index=", which LoadConfig skips.
            string storeIndex = string.Empty;
            foreach (int index in QUADATIA.Data.StorePoint.StoreIndex)
            {
                storeIndex = storeIndex + index.ToString() + ",";
            }
            if (storeIndex.Length > 0)
            {
                storeIndex = storeIndex.Substring(0, storeIndex.Length - 1);
            }
            sb.Append("[StorePoint]Index=" + storeIndex + "\n");

            //controlIndex
            string controlImport = string.Empty;
            foreach (int index in QUADATIA.Data.ControlPoint.ControlImportList)
            {
                controlImport = controlImport + index.ToString() + ",";
            }
            if (controlImport.Length > 0)
            {
                controlImport = controlImport.Substring(0, controlImport.Length - 1);
            }
            sb.Append("[ControlPoint]Import=" + controlImport + "\n");
            //stakeIndex
            string stkImport = string.Empty;
            foreach (int index in QUADATIA.Data.StakePoint.StakeImportList)
            {
                stkImport = stkImport + index.ToString() + ",";
            }
            if (stkImport.Length > 0)
            {
                stkImport = stkImport.Substring(0, stkImport.Length - 1);
            }
            sb.Append("[StakePoint]Import=" + stkImport + "\n");
            //EncryptContext
            {
                // The block keeps ec local to these four writes. The values are the same four
                // fields that LoadConfig's version 8 block reads back.
                EncryptContext ec = Document.ProjectData.PosConvert.EC;
                sb.Append(string.Format("[Encrypt]ActiveCode={0}\n", ec.ActiveCode));
                sb.Append(string.Format("[Encrypt]FilePath={0}\n", ec.FilePath));
                sb.Append(string.Format("[Encrypt]Quadatia_UsingType={0}\n", ec.Quadatia_UsingType));
                sb.Append(string.Format("[Encrypt]quadatia_L0={0}\n", ec.quadatia_L0));
            }
            sb.Append(string.Format("[Setting]MessageMode={0}\n", MessageMode ? "ON" : "OFF"));
            sb.Append(string.Format("[Setting]IsReachTime={0}\n", Document.SurveySet.AverageLimit.IsReachTime ? "ON" : "OFF"));
            sb.Append(string.Format("[Setting]TimeCount={0}\n", Document.SurveySet.AverageLimit.TimeCount));
            sb.Append(string.Format("[Setting]IsEachPosType={0}\n", Document.SurveySet.AverageLimit.IsEachPosType ? "ON" : "OFF"));
            sb.Append(string.Format("[Setting]LowType={0}\n", (int)Document.SurveySet.AverageLimit.LowType));
            sb.Append(string.Format("[Setting]IsReachRMS={0}\n", Document.SurveySet.AverageLimit.IsReachRMS ? "ON" : "OFF"));
            sb.Append(string.Format("[Setting]DeltaX={0}\n", Document.SurveySet.AverageLimit.DeltaX));
            sb.Append(string.Format("[Setting]DeltaY={0}\n", Document.SurveySet.AverageLimit.DeltaY));
            sb.Append(string.Format("[Setting]DeltaH={0}\n", Document.SurveySet.AverageLimit.DeltaH));
            sb.Append(string.Format("[Setting]IsUpdataControlPtLib={0}\n", this.IsUpdataControlPtLib ? "ON" : "OFF"));
            sb.Append(string.Format("[Setting]IsUpdataStakePtLib={0}\n", this.IsUpdataStakePtLib ? "ON" : "OFF"));
            sb.Append(string.Format("[Setting]IsAllPtInline={0}\n", Document.EnvironmentSet.IsAllPtInline ? "ON" : "OFF"));

            sb.Append(string.Format("[Setting]IsStakeNearestPoint={0}\n", Document.SurveySet.IsStakeNearestPoint ? "ON" : "OFF"));
            sb.Append(string.Format("[Setting]IsStationOFstakepointName={0}\n", Document.SurveySet.IsStationOFstakepointName ? "ON" : "OFF"));
            
            sb.Append(string.Format("[Format]BLFormat={0}\n", BLFormatIndex.ToString()));
            sb.Append(string.Format("[Format]Precision={0}\n",  PrecisionIndex.ToString()));
            sb.Append(string.Format("[Format]Splitter={0}\n", SplitterIndex.ToString()));

            sb.Append(string.Format("[Hpc]ShowConfig={0}\n", this.IsShowHpcConfig ? "ON" : "OFF"));
            // This fixed pattern is the text that LoadConfig later hands to
            // Document.ParseDateTime.
            sb.Append(string.Format("[Setting]CoordTime={0}\n", CoordTime.ToString("yyyy-MM-dd HH:mm:ss")));
            sb.Append(string.Format("[Setting]IsReCountCrossPtByStation={0}\n", Document.SurveySet.IsReCountCrossPtByStation ? "ON" : "OFF"));
            sb.Append(string.Format("[Setting]CrossPtSideValue={0}\n", Document.SurveySet.CrossPtSideValue));
            sb.Append(string.Format("[Setting]PathRecordPace={0}\n", Document.SurveySet.PathRecordPace));
            sb.Append(string.Format("[Setting]InitialSpeed={0}\n", Document.SurveySet.InitialSpeed));
            sb.Append(string.Format("[Setting]IsKeepBackLightOn={0}\n", Document.EnvironmentSet.IsKeepBackLightOn ? "ON" : "OFF"));
            sb.Append(string.Format("[Setting]IsShowXYH={0}\n", Document.SurveySet.IsShowXYH ? "ON" : "OFF"));
            sb.Append(string.Format("[Setting]IsReStakePt={0}\n", Document.SurveySet.IsReStakePt ? "ON" : "OFF"));
            sb.Append(string.Format("[Setting]DefaultAngle={0}\n", Document.EnvironmentSet.StrDefaultAngle));
            
            // File.CreateText overwrites any existing Config.ini.
            TextWriter writer = File.CreateText(configFullPath);
            writer.Write(sb.ToString());
            writer.Close();

            return true;
        }

        /// <summary>
        /// Does nothing when the receiver reports a hardware version below 8. Otherwise it copies
        /// the receiver's current settings into the base or rover set that matches its work mode.
        /// Other work modes change nothing.
        /// </summary>
        public void UpdateGPSConfig()
        {
            if (Document.Gps.QuadatiaCmd.Setting.HardwareVersion < 8)
            {
                return;
            }

            var gpsProperty = Document.Gps.QuadatiaCmd.Setting.GpsProperty;

            if (Document.Gps.QuadatiaCmd.Setting.WorkMode == WorkMode.BaseStation)
            {
                var baseProperty = Document.EnvironmentSet.OemBaseSet;

                //Down
                baseProperty.BLH84 = gpsProperty.BasePosition;
                // Base station: position, RTK type, output data type, cutoff and GLONASS use are
                // taken from the receiver.
                baseProperty.BaseType = gpsProperty.RTKType;
                baseProperty.RefType_Out = gpsProperty.GpsDataType;
                baseProperty.ecutoff = gpsProperty.EcutOff;
                baseProperty.IsUsingGlonassRef = gpsProperty.IsUseGLONASS;
            }
            else if (Document.Gps.QuadatiaCmd.Setting.WorkMode == WorkMode.RoverStation)
            {
                var roverProperty = Document.EnvironmentSet.OemRoverSet;

                //Down
                roverProperty.RefType_Out = gpsProperty.GpsDataType;
                roverProperty.ecutoff = gpsProperty.EcutOff;
                roverProperty.IsUsingGlonass = gpsProperty.IsUseGLONASS;
                // A positive GGA interval turns GGA on and copies the interval. A zero or negative
                // interval turns it off and keeps the earlier GgaInterval. Example: 0 gives
                // GgaNeed false with the interval unchanged.
                roverProperty.GgaNeed = gpsProperty.GGAInterval > 0;
                if (roverProperty.GgaNeed) { roverProperty.GgaInterval = gpsProperty.GGAInterval; }
            }
        }

        /// <summary>
        /// Opens the log for append, or creates it when absent, writes the text with no line ending
        /// and closes it on each call. It returns true, and I/O errors propagate.
        /// </summary>
        public bool LogWrite(string logText)
        {
            TextWriter writer = null;
            if (File.Exists(_logFilePath))
            {
                writer = File.AppendText(_logFilePath);
            }
            else
            {
                writer = File.CreateText(_logFilePath);
            }

            writer.Write(logText);
            writer.Close();
            return true;
        }

        /// <summary>
        /// Same as LogWrite but ends the text with a line terminator.
        /// </summary>
        public bool LogWriteLine(string logText)
        {
            TextWriter writer = null;
            if (File.Exists(_logFilePath))
            {
                writer = File.AppendText(_logFilePath);
            }
            else
            {
                writer = File.CreateText(_logFilePath);
            }

            writer.WriteLine(logText);
            writer.Close();
            return true;
        }

        /// <summary>
        /// Appends four separate entries to Exception.txt in the application folder: timestamp,
        /// stack trace, message and the current project name. It then shows the exception message
        /// box, which blocks until dismissed.
        /// </summary>
        public void AppendLog(Exception ex)
        {
            string fullPath = QUADATIA_IO.CurrentPath + @"\Exception.txt";
            QUADATIA_IO.AppendStringToFile(fullPath, DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString(), true);
            QUADATIA_IO.AppendStringToFile(fullPath, ex.StackTrace, true);
            QUADATIA_IO.AppendStringToFile(fullPath, ex.Message, true);
            QUADATIA_IO.AppendStringToFile(fullPath, this.ProjectName, true);

            MessageBox.Show(Resources.MSG_EXCEPTION_EXIT);
        }

        /// <summary>
        /// Moves the name to the front, so each name appears once. Example: ["A", "B", "C"] plus
        /// "B" gives ["B", "A", "C"], and a new name "D" gives ["D", "A", "B", "C"].
        /// </summary>
        public void AddToProjectHistoryList(string projectName)
        {
            if (this.HistoryPrjList.Contains(projectName))
            {
                int index = this.HistoryPrjList.IndexOf(projectName);
                this.HistoryPrjList.RemoveAt(index);
            }
            //添加历史记录
            this.HistoryPrjList.Insert(0, projectName);
        }

        /// <summary>
        /// Keeps only names whose ProjectRoot\name\Project.prj exists. index advances only when an
        /// entry is kept, so no entry is skipped after a removal.
        /// </summary>
        public void CheckHistoryList()
        {
            string cfgPath;
            for (int index = 0; index < this.HistoryPrjList.Count; )
            {
                cfgPath = string.Format(@"{0}\{1}\Project.prj", this.ProjectRoot, this.HistoryPrjList[index]);
                if (File.Exists(cfgPath) == false)
                {
                    this.HistoryPrjList.RemoveAt(index);
                }
                else
                {
                    index++;
                }
            }
        }

        /// <summary>
        /// Refreshes the cached power, memory and disk values in one go. Only
        /// ObjectDisposedException is swallowed, and any other exception from these calls reaches
        /// the caller.
        /// </summary>
        public void GetSystemInfo()
        {
            try
            {
                Win32API.GetSystemPowerStatus(out powerStatus);
                Win32API.GlobalMemoryStatus(out memstatus);
                Win32API.GetDiskFreeSpaceEx(QUADATIA_IO.CurrentPath, out spaceAvailable, out spaceTotal, out spaceFree);
            }
            catch (ObjectDisposedException)
            {

            }
        }
        #endregion

        #region IDispose
        /// <summary>
        /// The settings are saved first, so Config.ini is written even when closing the receiver
        /// fails. The receiver is closed only if it is still connected.
        /// </summary>
        public void Dispose()
        {
            SaveConfig();

            if (Gps.IsConnected)
            {
                Gps.Close();
            }

        }
        #endregion IDispose
        /// <summary>
        /// Starts at construction time. A version 13 or later config replaces it, and SaveConfig
        /// always writes it back.
        /// </summary>
        public DateTime CoordTime = DateTime.Now;

        #region HORIZONTAL EDITOR
        /// <summary>
        /// Default angle text. A version 18 config replaces it through Document.EnvironmentSet, and
        /// SaveConfig writes it back unchanged.
        /// </summary>
        public string StrDefaultAngle = "180.0000";
        #endregion
    }
}
