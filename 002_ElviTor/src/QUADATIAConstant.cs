namespace ElviTor
{
    /// <summary>
    /// Residual files of the parameter calculations, appended to PointLibraryPath as their
    /// writers append them (ctl_Setting_CalcSurveyParam, ctl_Setting_CalcPlanePara, ctlHeightFix).
    /// </summary>
    public static class QUADATIAConstant
    {
        public const string FilePointLibRule = @"\测量点\七参数.sav";
        public const string FilePlanPointLibRule = "PointLib.lib";
        public const string FileHighPointLibRule = "HeigthFitPoints.txt1";
    }
}
