/*
 * Readings passed around as typed values: a common base carries the observation kind, which starts
 * as Invalid, and the subclasses add an angle pair or a slope distance.
 */
namespace QUADATIA.CommunicationLibrary
{
    public abstract class TSbaseData : IDataType
    {
        public void Reset()
        {
        }

        public TSObsdataType ObsType=TSObsdataType.Invalid;    
    }

    // 获取水平角垂直角数据
    // 设置水平角垂直角
    public class TSAngleData : TSbaseData
    {
        public BrabeRo.Data.HR_V AngleValue;
    }

    // 获取斜距距离
    public class TSDistData : TSbaseData
    {
        public double DistValue;
    }
}
