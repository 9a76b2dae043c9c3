/*
 * Named values for the SurveySetting.BLHorXYH display switch.
 */
namespace ElviTor
{
    /// <summary>
    /// SurveySetting.BLHorXYH的取值:0显示经纬度和高程,其余显示平面坐标
    /// </summary>
    public static class BLHorXYHSelect
    {
        public const int BLH = 0;
        public const int XYH = 1;
    }
}
