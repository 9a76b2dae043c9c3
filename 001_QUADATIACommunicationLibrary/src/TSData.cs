/*
 * Holds one set of total-station readings as four live values: a horizontal and vertical angle
 * pair, the S.D. distance, an L value and a T value, which the existing comments call the prism
 * constant. Each value is a RealTimeData object created once in the constructor. The properties
 * hand out those same objects, and because the setters are private, only this class can replace
 * them.
 */
namespace QUADATIA.CommunicationLibrary
{
    public class TSData : IDataType
    {
        private RealTimeData<BrabeRo.Data.HR_V> _HrV;
        // 水平角垂直角
        private RealTimeData<double> _SD; //S.D.
        private RealTimeData<double> _L; // L 值
        private RealTimeData<double> _T; // T 值  棱镜常数

        // 初始化数据
        public TSData() 
        {
            _HrV = new RealTimeData<BrabeRo.Data.HR_V>();
            _SD = new RealTimeData<double>();
            _L = new RealTimeData<double>();
            _T = new RealTimeData<double>();
        }

        public RealTimeData<BrabeRo.Data.HR_V> Hr_V
        {
            get
            {
                return this._HrV;
            }
            private set
            {
                this._HrV = value;
            }
        }

        // S.D.
        public RealTimeData<double> SD
        {
            get
            {
                return this._SD;
            }
            private set
            {
                this._SD = value;
            }
        }

        // L 值
        public RealTimeData<double> L
        {
            get
            {
                return this._L;
            }
            private set
            {
                this._L = value;
            }
        }

        // T 值  棱镜常数

        public RealTimeData<double> T
        {
            get
            {
                return this._T;
            }
            private set
            {
                this._T = value;
            }
        }

        /// <summary>
        /// Reset changes no state, so the objects made in the constructor stay as they are.
        /// </summary>
        public void Reset()
        {
        }
    }
}
