/*
 * Holds the road cross-section survey settings and the current section's state as plain mutable
 * fields: station spacing, section angle and side widths (each with a default), the current
 * station, azimuths, coordinates and mode flags.
 */
using System;

namespace ElviTor
{
    public class MySetting : IDisposable
    {
        public bool IsCrossSectionDefined;//该断面是否设置过？
        public double RoadCrossSectionSurveyStationInterval = 50;//断面间隔
        public double RoadCrossSectionAngle = 90;//逆时针转90度是横断面方位角
        public double RoadCrossSectionWidthLeft = 50;//给左侧宽赋初值
        public double RoadCrossSectionWidthRight = 50;//给右侧宽赋初值
        public double RoadCrossSectionSurveyStation;//当前断面的里程
        public double RoadCrossSectionAzimuth;//定义横断面方位角
        public double RoadCrossSectionTangentLineAzimuth;//定义切线方位角
        public double RoadCrossSectionX;
        public double RoadCrossSectionY;
        public double RoadCrossSectionX1;
        public double RoadCrossSectionY1;
        public double RoadCrossSectionX2;
        public double RoadCrossSectionY2;
        public bool IsCrossSurveyAllowed;//是否允许横断面测量
        public bool IsDoingCrossSurvey;//是否正在关心量测
        public bool IsDoingCrossPreview;//是否正在看断面数据
        /// <summary>
        /// Dispose is empty because every field is a value type, so nothing is released and all
        /// fields keep their values.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
