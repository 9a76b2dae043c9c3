/*
 * Gives each input-form name one of six values (0, 1, 2, 4, 5 or 6), with many aliases per value,
 * so names used by different callers select the same input handling.
 */
namespace QUADATIA.UI
{
    /// <summary>
    /// 输入框的输入形式。QUADATIATextBox、MyInputBox 和 VertMyInputBox 按它挂接输入处理类
    /// (AngleInput、LatitudeInput、LongitudeInput、NumberInput、IntNumberInput)，0 为普通文字。
    /// 同一种输入形式的各个名称取同一个值。
    /// 窗体把 Tag 中的数字转成本类型(frmSectionSpiralEditor、FrmCenterLineEditor2)：
    /// 方位角框为 2，距离框为 4，点名框为 3，所以 3 不挂接任何处理类，按普通文字输入。
    /// </summary>
    public enum InputType
    {
        /// <summary>
        /// Because aliases share a value, ToString may return any of its names, and a switch may
        /// hold only one case label per value, so compare values, not names.
        /// </summary>
        Text = 0,
        None = Text,
        String = Text,
        General = Text,
        Normal = Text,
        eNormal = Text,
        Char = Text,
        Character = Text,
        StringInput = Text,
        TextBox = Text,
        IPAddress = Text,
        // ctlDms 的度分秒框由 Dms 写入并解析，按文字保存
        eLatitude = Text,

        Int = 1,
        IntNumber = Int,
        IntInput = Int,
        UnSignInteger = Int,

        Angle = 2,
        AngleAndDistance = Angle,
        Azimuth = Angle,
        DMS = Angle,
        DMSNumber = Angle,
        LATLON = Angle,

        /// <summary>
        /// Nothing is named 3, so a Tag of 3 casts to a value that Enum.IsDefined rejects.
        /// </summary>
        Numeric = 4,
        Number = Numeric,
        Double = Numeric,
        Float = Numeric,
        FloatSign = Numeric,
        SINGLE = Numeric,
        Decimal = Numeric,
        DecimalNumber = Numeric,
        Real = Numeric,
        RealNumber = Numeric,
        SimpleReal = Numeric,
        NormalFloat = Numeric,
        MustDoubleSign = Numeric,
        GENERALNUMBER = Numeric,
        // 这些框存放天线高、站号等小数
        Integer = Numeric,
        INTEGER = Numeric,
        Meter = Numeric,
        Area = Numeric,
        TD = Numeric,
        Vertical_pos = Numeric,
        Penetration = Numeric,
        X = Numeric,
        XYZ = Numeric,
        COORDINATE_X = Numeric,

        /// <summary>
        /// LATLON sits with Angle (2), while latitude and longitude boxes get the separate values 5
        /// and 6.
        /// </summary>
        Latitude = 5,
        LATITUDE = Latitude,
        Lat = Latitude,
        B = Latitude,
        BLH = Latitude,
        DD_MM_SS_SSSSS = Latitude,

        Longitude = 6,
        Longtitude = Longitude,
        LONGITUDE = Longitude,
        Lon = Longitude,
        Lng = Longitude,
        L = Longitude,
        BLH_DegMinSec = Longitude,
        DDD_MM_SS_SSSSS = Longitude,
        LongitudeDouble = Longitude,
    }
}
