using System;

namespace QUADATIA.Data
{
    /// <summary>
    /// 天线类型：相位中心在天线底面以上的高度、量斜高用的天线半径、基座安装时底面到量高点的高差
    /// </summary>
    public class AntennaSetting
    {
        public string Name;
        public double PhaseOffset;
        public double Radius;
        public double BaseToPhase;

        public AntennaSetting(string name, double phaseOffset, double radius, double baseToPhase)
        {
            Name = name;
            PhaseOffset = phaseOffset;
            Radius = radius;
            BaseToPhase = baseToPhase;
        }

        /// <summary>
        /// The antenna manager's list. Entries from index 2 on take the radius and phase offset
        /// the user types.
        /// </summary>
        public static AntennaSetting[] AntennaSettingList = new AntennaSetting[]
        {
            new AntennaSetting("标准天线", 0.0650, 0.0900, 0.1000),
            new AntennaSetting("扼流圈天线", 0.1010, 0.1900, 0.1000),
            new AntennaSetting("其他天线", 0.0650, 0.0900, 0.0),
            new AntennaSetting("自定义天线", 0.0, 0.0, 0.0)
        };
    }

    /// <summary>
    /// 所用天线及其量高
    /// </summary>
    public class GpsAntenna
    {
        public AntennaSetting AntSet = AntennaSetting.AntennaSettingList[0];

        /// <summary>
        /// 是否安装在基座上
        /// </summary>
        public bool Isbase;

        private double poleVerticalHeight;

        /// <summary>
        /// 直高：地面点到天线底面的竖直高度
        /// </summary>
        public double PoleVerticalHeight
        {
            get { return poleVerticalHeight; }
            set { poleVerticalHeight = value; }
        }

        /// <summary>
        /// 斜高：地面点到天线边缘，换算为直高保存，例如半径0.09、斜高1.5给出直高约1.4973
        /// </summary>
        public double PoleSlantHeight
        {
            get { return Math.Sqrt(poleVerticalHeight * poleVerticalHeight + AntSet.Radius * AntSet.Radius); }
            set { poleVerticalHeight = Math.Sqrt(Math.Max(0.0, value * value - AntSet.Radius * AntSet.Radius)); }
        }

        /// <summary>
        /// 天线相位中心高
        /// </summary>
        public double AntH
        {
            get { return poleVerticalHeight + AntSet.PhaseOffset; }
        }

        public GpsAntenna Clone()
        {
            return new GpsAntenna() { AntSet = AntSet, Isbase = Isbase, poleVerticalHeight = poleVerticalHeight };
        }

        /// <summary>
        /// Same antenna entry, mounting and height.
        /// </summary>
        public override bool Equals(object obj)
        {
            GpsAntenna other = obj as GpsAntenna;
            return other != null && other.AntSet == AntSet && other.Isbase == Isbase && other.poleVerticalHeight == poleVerticalHeight;
        }

        public override int GetHashCode()
        {
            return poleVerticalHeight.GetHashCode();
        }

        /// <summary>
        /// Setting line: name, phase offset, radius, base mounting ("1"/"0") and vertical height.
        /// </summary>
        public override string ToString()
        {
            return AntSet.Name + "," + AntSet.PhaseOffset.ToString() + "," + AntSet.Radius.ToString() + "," +
                   (Isbase ? "1" : "0") + "," + poleVerticalHeight.ToString();
        }

        /// <summary>
        /// The antenna is found by name in AntennaSettingList; for the user-editable entries the
        /// saved phase offset and radius are put back into that entry. On failure the antenna is
        /// the default one.
        /// </summary>
        public static bool TryParse(string line, out GpsAntenna antenna)
        {
            antenna = new GpsAntenna();
            try
            {
                string[] strs = line.Split(',');
                int index = Array.FindIndex(AntennaSetting.AntennaSettingList, a => a.Name == strs[0]);
                if (index < 0)
                {
                    return false;
                }
                double phaseOffset = double.Parse(strs[1]);
                double radius = double.Parse(strs[2]);
                bool isbase = strs[3] == "1";
                double height = double.Parse(strs[4]);
                AntennaSetting set = AntennaSetting.AntennaSettingList[index];
                if (index >= 2)
                {
                    set.PhaseOffset = phaseOffset;
                    set.Radius = radius;
                }
                antenna.AntSet = set;
                antenna.Isbase = isbase;
                antenna.poleVerticalHeight = height;
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
