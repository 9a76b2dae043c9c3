namespace QUADATIA.Properties
{
    /// <summary>
    /// 强类型资源类，读取 Resources.resx 中的字符串
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("QUADATIA.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string A_PointName
        {
            get { return ResourceManager.GetString("A_PointName", resourceCulture); }
        }

        internal static string XCoordinate
        {
            get { return ResourceManager.GetString("XCoordinate", resourceCulture); }
        }

        internal static string YCoordinate
        {
            get { return ResourceManager.GetString("YCoordinate", resourceCulture); }
        }

        internal static string CoordinateH
        {
            get { return ResourceManager.GetString("CoordinateH", resourceCulture); }
        }

        internal static string Latitude
        {
            get { return ResourceManager.GetString("Latitude", resourceCulture); }
        }

        internal static string Longitude
        {
            get { return ResourceManager.GetString("Longitude", resourceCulture); }
        }

        internal static string AltitudeH
        {
            get { return ResourceManager.GetString("AltitudeH", resourceCulture); }
        }

        internal static string Txt_AntH
        {
            get { return ResourceManager.GetString("Txt_AntH", resourceCulture); }
        }

        internal static string SurveyTime
        {
            get { return ResourceManager.GetString("SurveyTime", resourceCulture); }
        }

        internal static string SurveySatellite
        {
            get { return ResourceManager.GetString("SurveySatellite", resourceCulture); }
        }

        internal static string SatelliteAve
        {
            get { return ResourceManager.GetString("SatelliteAve", resourceCulture); }
        }

        internal static string SatellitePdop
        {
            get { return ResourceManager.GetString("SatellitePdop", resourceCulture); }
        }

        internal static string Txt_Solution
        {
            get { return ResourceManager.GetString("Txt_Solution", resourceCulture); }
        }

        internal static string Txt_StoreTime1
        {
            get { return ResourceManager.GetString("Txt_StoreTime1", resourceCulture); }
        }

        internal static string Txt_StoreTime2
        {
            get { return ResourceManager.GetString("Txt_StoreTime2", resourceCulture); }
        }

        internal static string Txt_Decrip
        {
            get { return ResourceManager.GetString("Txt_Decrip", resourceCulture); }
        }

        internal static string Txt_Station
        {
            get { return ResourceManager.GetString("Txt_Station", resourceCulture); }
        }

        internal static string Txt_DiffAge
        {
            get { return ResourceManager.GetString("Txt_DiffAge", resourceCulture); }
        }

        internal static string TXT_SVS
        {
            get { return ResourceManager.GetString("TXT_SVS", resourceCulture); }
        }

        internal static string TXT_SVS_Shared
        {
            get { return ResourceManager.GetString("TXT_SVS_Shared", resourceCulture); }
        }

        internal static string Txt_Pdop
        {
            get { return ResourceManager.GetString("Txt_Pdop", resourceCulture); }
        }

        internal static string TxtAverage
        {
            get { return ResourceManager.GetString("TxtAverage", resourceCulture); }
        }

        internal static string TXT_OFFSET
        {
            get { return ResourceManager.GetString("TXT_OFFSET", resourceCulture); }
        }

        internal static string Txt_EmptyString
        {
            get { return ResourceManager.GetString("Txt_EmptyString", resourceCulture); }
        }

        internal static string Txt_X
        {
            get { return ResourceManager.GetString("Txt_X", resourceCulture); }
        }

        internal static string Txt_Y
        {
            get { return ResourceManager.GetString("Txt_Y", resourceCulture); }
        }

        internal static string Txt_TSStake_Title
        {
            get { return ResourceManager.GetString("Txt_TSStake_Title", resourceCulture); }
        }

        internal static string Txt_TSStore_Title
        {
            get { return ResourceManager.GetString("Txt_TSStore_Title", resourceCulture); }
        }

        internal static string MSG_READ_STATION_FAILED
        {
            get { return ResourceManager.GetString("MSG_READ_STATION_FAILED", resourceCulture); }
        }

        internal static string MSG_ERROR_READ_STORE_VER
        {
            get { return ResourceManager.GetString("MSG_ERROR_READ_STORE_VER", resourceCulture); }
        }

        internal static string MSG_ERROR_READ_STORE_FILE
        {
            get { return ResourceManager.GetString("MSG_ERROR_READ_STORE_FILE", resourceCulture); }
        }

        internal static string Msg_NotSupported
        {
            get { return ResourceManager.GetString("Msg_NotSupported", resourceCulture); }
        }

        internal static string MSG_ERROR_READ_STATION_VER
        {
            get { return ResourceManager.GetString("MSG_ERROR_READ_STATION_VER", resourceCulture); }
        }

        internal static string MSG_ERROR_READ_STATION_FILE
        {
            get { return ResourceManager.GetString("MSG_ERROR_READ_STATION_FILE", resourceCulture); }
        }
    }
}
