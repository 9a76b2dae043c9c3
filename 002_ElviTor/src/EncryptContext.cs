/*
 * Wraps two native coordinate-conversion libraries behind one object and chooses between them by
 * DLL file name. Load records the path and the library type and sets Next to Active. Active then
 * initialises the chosen library with an activation code and device IDs, fills the ID list
 * (QUADATIA) or the LimitStruct sent with each conversion (SOUTH), and records the expiry and
 * current dates. blh2xyh and xyh2blh dispatch on the type; they take and return angles in radians,
 * while the native calls receive degrees. Neither Load nor Active sets IsUsing to true, so the
 * caller decides when conversions are routed through here.
 */
using System;
using System.Runtime.InteropServices;
using QUADATIA.Win32;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.CoordLib;
using System.IO;
using System.Collections.Generic;

namespace ElviTor
{
    /// <summary>
    /// 加密上下文类。
    /// </summary>
    public class EncryptContext : IDisposable
    {
        #region -----------南方--------------
        /// <summary>
        /// Marshalled in declaration order as three ints followed by two one-byte-per-element char
        /// arrays. Active fills the date fields and copies the receiver and record IDs into the
        /// arrays, and south_blh2xyh receives this struct on every conversion.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class LimitStruct
        {
            public int nCurYear;
            public int nCurMonth;
            public int nCurDay;
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U1)]
            public char[] cRecordNumber = new char[32];
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U1)]
            public char[] cReciverNumber = new char[32];
        }
        /// <summary>
        /// Replaced by a fresh instance on each successful SOUTH activation.
        /// </summary>
        public LimitStruct south_limit = new LimitStruct();
        #endregion
        #region --------南方-----------
        [DllImport("Initedll.dll", EntryPoint = "InitAllegrocx", CharSet = CharSet.Ansi, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        public static extern int InitAllegrocx();
        /// <summary>
        /// Takes B and L in degrees. Failures are reported through lerror, which blh2xyh turns into
        /// text with south_ErrorMessage.
        /// </summary>
        [DllImport("GeoidModalLib", EntryPoint = "BLHtoxyh", CharSet = CharSet.Ansi, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        public static extern void south_blh2xyh(LimitStruct fact, double dB, double dL, double dH, ref double dx, ref double dy, ref double dh, ref Int64 lerror);
        [DllImport("GeoidModalLib.dll", EntryPoint = "SetActiveCode", CharSet = CharSet.Ansi, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        public static extern void south_SetActiveCode([MarshalAs(UnmanagedType.LPStr)] string code);
        /// <summary>
        /// Active passes the DLL path here with its last three characters replaced by ".rog".
        /// </summary>
        [DllImport("GeoidModalLib.dll", EntryPoint = "ReadPublicData", CharSet = CharSet.Ansi, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        public static extern bool south_ReadPublicData(string geofilepath);
        [DllImport("GeoidModalLib.dll", EntryPoint = "ErrorMessage", CharSet = CharSet.Ansi, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        public static extern string south_ErrorMessage(int errorcode);
        #endregion
        #region --------KernelConvert------------
        /// <summary>
        /// 初始化加密DLL
        /// </summary>
        /// <param name="year">激活日期(失效)</param>
        [DllImport("KernelConvert.dll", EntryPoint = "InitDll", CharSet = CharSet.Ansi, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        private static extern bool quadatia_InitDll(byte[] activecode, byte[] sn, ref int year, ref int month, ref int day);

        /// <summary>
        /// Buffer filled by GetIDList, and only the first Quadatia_IdCount entries are meaningful.
        /// QuadatiaTypeList[i] describes Quadatia_IdList1024[i].
        /// </summary>
        public int[] Quadatia_IdList1024=new int[1024];
        /// <summary>
        /// Cleared by Load and refilled by Active. Each entry is decoded from the full 255-byte
        /// buffer, so a shorter explanation carries trailing NUL characters.
        /// </summary>
        public List<string> QuadatiaTypeList = new List<string>();

        /// <summary>
        /// 获取所有ID列表
        /// </summary>
        [DllImport("KernelConvert.dll", EntryPoint = "GetIDList", CharSet = CharSet.Ansi, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        private static extern void quadatia_GetIDList(int[] pIdList1024, ref int Count);

        /// <summary>
        /// 获取ID说明
        /// </summary>
        [DllImport("KernelConvert.dll", EntryPoint = "GetIDExplain", CharSet = CharSet.Ansi, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        private static extern bool quadatia_GetIDExplain(int id, byte[] explain);

        /// <summary>
        /// L0, B and L are passed in degrees after the callers convert them from radians. nType is
        /// taken from Quadatia_UsingType.
        /// </summary>
        [DllImport("KernelConvert.dll", EntryPoint = "BLH2xyh", CharSet = CharSet.Ansi, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        private static extern bool quadatia_blh2xyh(int nType, double L0, double B, double L, double H, ref double x, ref double y, ref double h);

        [DllImport("KernelConvert.dll", EntryPoint = "xyh2BLH", CharSet = CharSet.Ansi, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
        private static extern bool quadatia_xyh2blh(int nType, double L0, double x, double y, double h, ref double B, ref double L, ref double H);

        /// <summary>
        /// Set by GetIDList during Active, and it bounds the loop that reads the explanations.
        /// </summary>
        public int Quadatia_IdCount;
        #endregion
        #region 枚举 属性
        /// <summary>
        /// 枚举厂家。
        /// </summary> 
        public enum EncryptType
        {
            /// <summary>
            /// 无
            /// </summary> 
            NONE,
            QUADATIA,
            /// <summary>
            /// 南方
            /// </summary> 
            SOUTH,
        }
        /// <summary>
        /// 加密文件路径
        /// </summary>
        public string FilePath;
        /// <summary>
        /// 加密字符串
        /// </summary>
        public string ActiveCode;
        /// <summary>
        /// GpsID and HpcID are stored together with ActiveCode only after a successful Active.
        /// </summary>
        public  string GpsID;
        public string HpcID;
        /// <summary>
        /// 枚举流程顺序。
        /// </summary> 
        public enum NextStatus
        {
            /// <summary>
            /// 未加载。
            /// </summary>
            Load,
            /// <summary>
            /// 未激活。
            /// </summary>
            Active,
            /// <summary>
            /// 可用
            /// </summary>
            Enable,
        }

        /// <summary>
        /// Load resets this to false, and nothing in this class sets it to true. When it is true,
        /// Convertor routes BLH2xyh and xyh2BLH through this object.
        /// </summary>
        bool m_bIsUsing;
        public bool IsUsing
        {
            get { return m_bIsUsing; }
            set { m_bIsUsing = value; }
        }
        /// <summary>
        /// 下一个环节
        /// </summary>
        public  NextStatus Next;
        /// <summary>
        /// 失效日期
        /// </summary>
        public DateTime Datetime_End;
        /// <summary>
        /// 当前日期
        /// </summary>
        public DateTime Datetime_Now;

        /// <summary>
        /// 变换基准
        /// </summary>
        public double quadatia_L0;
        /// <summary>
        /// 转换方式
        /// </summary>
        public int Quadatia_UsingType;

        /// <summary>
        /// Starts as NONE and changes only through Load or EncryptWith.
        /// </summary>
        EncryptType m_type;
        /// <summary>
        /// 当前加密厂商类型。
        /// </summary> 
        public EncryptType EncryptWith
        {
            get { return m_type; }
            set { m_type = value; }
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// 加载DLL。
        /// </summary> 
        public bool Load(string dll_path)
        {
            //根据文件名判断当前加密厂家是哪个。
            if (dll_path.EndsWith("KernelConvert.dll", StringComparison.OrdinalIgnoreCase))
            {
                // Only the file-name suffix is checked, ignoring case. For example,
                // @"\Storage\kernelconvert.DLL" selects QUADATIA.
                m_type = EncryptType.QUADATIA;
                QuadatiaTypeList.Clear();
            }
            else if (dll_path.EndsWith("GeoidModalLib.dll", StringComparison.OrdinalIgnoreCase))
            {
                m_type = EncryptType.SOUTH;
            }
            else
            {
                // An unrecognised name sets NONE and returns false, but leaves FilePath, IsUsing
                // and Next unchanged.
                m_type = EncryptType.NONE;
                MessageBox.Show(Res.TXT_ERROR_TYPE);
                return false;
            }

            // Every successful Load switches the context off and makes activation the next step,
            // even if a library was already active.
            IsUsing = false;
            Next = NextStatus.Active;
            FilePath = dll_path;
            return true;
        }
        /// <summary>
        /// 使用当前加密激活。
        /// </summary> 
        public bool Active(string gpsid, string hpcid, string activecode, int nowyear, int nowmonth, int nowday, ref int endyear, ref int endmonth, ref int endday)
        {
            // Returns false when Load has never succeeded, because Next still holds its default
            // value Load, or when the DLL file no longer exists.
            if (Next == NextStatus.Load || !File.Exists(FilePath))
                return false;
            // ASCII encoding turns every non-ASCII character into "?".
            byte[] bact = System.Text.Encoding.ASCII.GetBytes(activecode);
            byte[] bgps = System.Text.Encoding.ASCII.GetBytes(gpsid);
            switch (m_type)
            {
                case EncryptType.QUADATIA:
                    // Subtracting 48 turns ASCII digits into their numeric values, so "1207"
                    // becomes the bytes 1, 2, 0, 7.
                    for (int z = 0; z < bgps.Length; z++)
                    {
                        bgps[z]-=48;
                    }
                    // On success, the DLL writes the expiry date into endyear, endmonth and
                    // endday.
                    bool quadatia_ret=quadatia_InitDll(bact, bgps, ref endyear, ref endmonth, ref endday);
                    if (quadatia_ret == false)
                    {
                        uint dllerror = Win32API.GetLastError();
                        MessageBox.Show(Res.TXT_SOUTH_ERROR_UNEQUED_ID + dllerror + "\tendtime:" + endyear + "-" + endmonth + "-" + endday);
                        return false;
                    }
                    QuadatiaTypeList.Clear();
                    // Writes the IDs into the 1024-int buffer and sets Quadatia_IdCount.
                    quadatia_GetIDList(Quadatia_IdList1024, ref Quadatia_IdCount);
                    
                    for (int i = 0; i < Quadatia_IdCount; i++)
                    {
                        string item = string.Empty;
                        byte[] explain = new byte[255];
                        quadatia_GetIDExplain(Quadatia_IdList1024[i], explain);
                        item = System.Text.Encoding.ASCII.GetString(explain,0, 255);
                        QuadatiaTypeList.Add(item);
                    }                    
                    try
                    {
                        // An impossible expiry date, such as month 13, becomes DateTime.MinValue,
                        // and an impossible current date becomes DateTime.MaxValue.
                        Datetime_End = new DateTime(endyear, endmonth, endday);
                    }
                    catch
                    {
                        Datetime_End = DateTime.MinValue;
                    }
                    try
                    {
                        Datetime_Now = new DateTime(nowyear, nowmonth, nowday);
                    }
                    catch
                    {
                        Datetime_Now = DateTime.MaxValue;
                    }
                    
                    break;
                case EncryptType.SOUTH:
                    // If either of these two files is missing from the application directory,
                    // Active returns false before initialising the library and without showing a
                    // message.
                    if (!File.Exists(Document.EnvironmentSet.ApplicationPath + @"IQCGEOCE.rgn")) return false;
                    if (!File.Exists(Document.EnvironmentSet.ApplicationPath + @"ISYSCE.dll")) return false;
                    int ret = InitAllegrocx();
                    if (ret != 0)
                    {
                        MessageBox.Show(Res.TXT_SOUTH_ERROR_INIT);
                        return false;
                    }
                    south_SetActiveCode(activecode);
                    string newgeopath = "";
                    string oldgeopath = FilePath.Substring(0, FilePath.Length - 3);
                    newgeopath =oldgeopath + ".rog";
                    if (!south_ReadPublicData(newgeopath)) return false;
                    try
                    {
                        Datetime_End = new DateTime(endyear, endmonth, endday);
                    }
                    catch
                    {
                        // An impossible expiry date is replaced by the fixed date in the code, and
                        // that date is also written back to the caller's ref arguments. An
                        // impossible current date falls back to today.
                        endyear = 1980; endmonth = 1; endday = 1;
                        Datetime_End = new DateTime(endyear, endmonth, endday);
                    }
                    try
                    {
                        Datetime_Now = new DateTime(nowyear, nowmonth, nowday);
                    }
                    catch
                    {
                        Datetime_Now = DateTime.Now;
                    }

                    // Each ID must be no longer than its 32-element array, or Array.Copy throws.
                    south_limit = new LimitStruct();
                    Array.Copy(gpsid.ToCharArray(), south_limit.cReciverNumber, gpsid.Length);
                    Array.Copy(hpcid.ToCharArray(), south_limit.cRecordNumber, hpcid.Length);

                    // The current date sent with every conversion is the one fixed at activation,
                    // not the date of the call.
                    south_limit.nCurYear = Datetime_Now.Year;
                    south_limit.nCurMonth = Datetime_Now.Month;
                    south_limit.nCurDay = Datetime_Now.Day;
                    break;
                default:
                    MessageBox.Show(Res.TXT_ERROR_TYPE);
                    return false;
            }
            
            // These are set only when either type activates successfully. After a failed call, the
            // values from the previous activation remain.
            ActiveCode = activecode;
            GpsID = gpsid;
            HpcID = hpcid;

            return true;
        }

        /// <summary>
        /// 将BLH转为xyh 酌情加密
        /// </summary>
        public void blh2xyh(double B, double L, double H, ref double x, ref double y, ref double h)
        {
            // With NONE or an unknown type, x, y and h come back as the caller passed them.
            switch (m_type)
            {
                case EncryptType.NONE:
                    break;
                case EncryptType.QUADATIA:
                    // B, L and the L0 reference are converted from radians to degrees, so B =
                    // 0.5236 is sent as about 30.0.
                    quadatia_blh2xyh(Quadatia_UsingType,quadatia_L0*180/System.Math.PI,B*180/System.Math.PI, L*180/System.Math.PI, H, ref x, ref y, ref h);
                    break;
                case EncryptType.SOUTH:
                    // A C# long matches the native Int64 parameter.
                    long error=0;                    
                    try
                    {
                        // Any non-empty message for the returned error code is shown to the user,
                        // as is the message of an exception from either call.
                        south_blh2xyh(south_limit, B * 180 / System.Math.PI, L * 180 / System.Math.PI, H, ref x, ref y, ref h, ref error);
                        string str = south_ErrorMessage((int)error);
                        if (str != string.Empty)
                        {
                            MessageBox.Show(Res.TXT_SOUTH_ERROR_1 + str);
                        }
                    }
                    catch (Exception E)
                    {
                        MessageBox.Show(Res.TXT_SOUTH_ERROR_1 + E.Message);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 将xyh转为BLH 酌情加密，不可改变原始参考椭球 
        /// </summary>
        public void xyh2blh(double x, double y, double h, ref double B, ref double L, ref double H)
        {
            switch (m_type)
            {
                // Only the QUADATIA branch converts in this direction. Otherwise B, L and H keep the
                // caller's values.
                case EncryptType.NONE:
                case EncryptType.SOUTH:
                    break;
                case EncryptType.QUADATIA:
                    // The returned B and L arrive in degrees and are converted back to radians. H
                    // passes through unchanged.
                    quadatia_xyh2blh(Quadatia_UsingType, quadatia_L0 * 180 / System.Math.PI, x, y, h, ref B, ref L, ref H);
                    B = B * System.Math.PI / 180;
                    L=L*System.Math.PI/180;
                    break;
                default:
                    break;
            }
        }
        #endregion

        public void Dispose()
        {
        }
    }
}
