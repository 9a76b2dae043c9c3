/*
 * Holds the field-survey work parameters as public, mutable fields with default values. These
 * cover the road alignment, profile and transect models with their file paths, road stake-point
 * sampling, staking and display switches, GNSS quality tolerances, a reference position and the
 * current staking targets. The class has no logic that links these fields. Callers read and write
 * them directly, and every default is applied when an instance is constructed.
 */
using System;


namespace ElviTor
{
	/// <summary>
	/// SurveySetting 外业工作参数
	/// </summary>
	public class SurveySetting : IDisposable
	{
		public RoadAlgorithm.RoadAlignment RoadAlignment = new RoadAlgorithm.RoadAlignment();
		public RoadAlgorithm.RoadProfile RoadProfile = new RoadAlgorithm.RoadProfile();
		public RoadAlgorithm.RoadTransect RoadTransect = new RoadAlgorithm.RoadTransect();

		public string RoadAlignmentFilePath = "";
		public string RoadProfileFilePath = "";
		public string RoadTransectsFilePath = "";

		public double RoadStakePtSamplingStation;
		public double RoadStakePtSamplingOffset;
		public double RoadStakePtSamplingDirection = 1;
		/// <summary>
		/// The default is π/2 radians, which is 90 degrees.
		/// </summary>
		public double RoadStakePtSamplingOffAngle = Math.PI / 2.0;
		public double RoadStakePtSamplingOffestIncrement;
		/// <summary>
		/// The default interval is 10.
		/// </summary>
		public double RoadStakePtSamplingStationInterval = 10;

		public bool IsRoadProjection = true;
		public bool IsKeepFocusCurrent = false;
		public bool IsAutoFocusCurrent = true;

		public double RoadProjectionStation;
		public double RoadProjectionGoal = 0.01;
		public bool IsStakePointDefined = false;
		public bool IsStakeLineDefined = false;
		public bool IsStakeRoadDefined = false;

		public bool IsReCountCrossPtByStation = false;
		public bool IsStakeStringByNorthEast = true;
		public bool IsStakePointPositive = true;
		public double CrossPtSideValue = 5.0;
		public bool IsRobustAzimuth = false;
		public bool IsWalkingDirection = false;
		public bool IsPringDescription = false;
		public bool IsUseCurrentMileAsPointStation = false;
		public bool IsFixAzi = false;
		/// <summary>
		/// The fixed azimuth value stays at 0 until something assigns it.
		/// </summary>
		public double FixAzi;

		/// <summary>
		/// 坐标形式: 1:NEH ; 2:BLH
		/// </summary>
		public int BLHorXYH = 1;
		public bool IsDrawJDs = false;
		public bool IsStationOFstakepointName = false;
		public bool IsStakeNearestPoint = false;
		public bool IsReStakePt = false;
		public bool IsShowXYH = false;
		public bool IsPrintStorePtLib = true;
		public bool IsPrintControlPtLib = true;
		public bool IsPrintStakePtLib = true;
		public bool IsPrintName = true;
		public bool IsSoundon = true;
		public bool IsAutoScale = true;
		public bool IsStakeReminderOn = false;

		public AverageCondition AverageLimit = new AverageCondition();
		/// <summary>
		/// The factor and the index both have their own default values, and this class does not
		/// keep them consistent with each other.
		/// </summary>
		public double CurrentScaleFactor = 1.3285714285714285;
		public int CurrentScaleIndex = 28;
		/// <summary>
		/// The field's declared type is AutoDXF.GraphicFile but it holds an AutoDXF.DXF instance,
		/// so any code reading it sees only the GraphicFile members unless it casts.
		/// </summary>
		public AutoDXF.GraphicFile dxf = new AutoDXF.DXF();
		public bool IsEnableDXFbg = true;
		
		public int TotalTimes = 5;
		public string PointFamilyName = "UNKNOWN";
		public string PointDescription = "";

		public int AutoMode = 2;
		public double AutoRecordPace = 1;
		public double VRMSTolerance = 0.04;
		public double HRMSTolerance = 0.03 ;
		public double StakeTolerance = 0.05;
		public double StakeReminderTolerance = 3.0;
		public double CrossSectionSurveyTolerance = 0.2;

		public WorkArea WorkingArea = new WorkArea();
		/// <summary>
		/// The default is NARROW_INT.
		/// </summary>
		public QUADATIA.GpsPositionType SolutionTolerance = QUADATIA.GpsPositionType.NARROW_INT;
		public double PathRecordPace = 1000;

		public double InitialSpeed = 2.0;

		public double RefCurrentX = 500;
		public double RefCurrentY = 500;
		public double RefCurrentH = 20;
		public QUADATIA.Data.StakePointPoint StakingPointPoint = new QUADATIA.Data.StakePointPoint();
		public QUADATIA.Data.StakePointLine StakingPointLine = new QUADATIA.Data.StakePointLine();
		public QUADATIA.Data.StakePointRoad StakingPointRoad = new QUADATIA.Data.StakePointRoad();

		public double CurrentX;
		public double CurrentY;
		public int PointID;
		public bool IsRefCurrent = false;
		public bool IsStakeoutOk = false;

		public double PostionInfoMsgPassedMillSeconds;
		public double RecordMsgPassedMillSeconds;

		/// <summary>
		/// The staking section uses the same alignment type as RoadAlignment, but it is a separate
		/// instance.
		/// </summary>
		public RoadAlgorithm.RoadAlignment StakingSection = new RoadAlgorithm.RoadAlignment();
		public bool StakingSection_Is2Pt = true;
		public double StakingSection_Pt1X;
		public double StakingSection_Pt1Y;
		public string StakingSection_Pt1Name = "";
		public double StakingSection_Pt2X;
		public double StakingSection_Pt2Y;
		public string StakingSection_Pt2Name = "";

		public int TypeSource = 0, TypeLocal = 0;
		/// <summary>
		/// The two point sets have no initializer, so they stay null until something assigns them.
		/// </summary>
		public PointSet PointSource, PointLocal;


		#region Dispose设置
		/// <summary>
		/// Returns at once: the objects created by the field initializers are not released here.
		/// </summary>
		public void Dispose()
		{
			return;
		}
		#endregion
	}

}
