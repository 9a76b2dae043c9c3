/*
 * Wraps the native ZCore.dll exports as static methods and, through an instance that is created
 * lazily, works out which device model the code is running on. QSeriesType first screens the OEM
 * info text from GetOemInfo, then asks the native CheckType export to fill a 10-byte buffer and
 * maps its leading bytes to a QType. It caches the result in s_Qtype. The capability checks
 * (serial, inner GPS, network mode, A8 family) each read QSeriesType and test it against a fixed
 * array of types, so the first such call can trigger the classification. ID reads a device id
 * string once and keeps it for later calls.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace QUADATIA.CommunicationLibrary
{
    public class ZCore
    {
        /// <summary>
        /// The shared instance behind Instance; it stays null until the first read of Instance.
        /// </summary>
        private static ZCore core;
        /// <summary>
        /// Cached model; it starts at Init, the enum's first value, which QSeriesType treats as
        /// "not yet classified".
        /// </summary>
        private ZCore.QType s_Qtype;
        /// <summary>
        /// The byte[] parameters in these native imports are passed as buffers, and ID and
        /// QSeriesType read back whatever the native call leaves in them; the int results are
        /// returned unchanged.
        /// </summary>
        [DllImport("ZCore.dll")]
        public static extern int Initialize();

        [DllImport("ZCore.dll")]
        public static extern int CheckRegisterStatus(ref int year, ref int month, ref int day);

        [DllImport("ZCore.dll")]
        public static extern int GetDisplayDeviceIdString(byte[] pstring, int maxstrlen);

        [DllImport("ZCore.dll")]
        public static extern int Register(byte[] pstring);

        [DllImport("ZCore.dll")]
        public static extern int IsExpired(int year, int month, int day);

        /// <summary>
        /// Binds the native export CheckType under the managed name CheckQType.
        /// </summary>
        [DllImport("ZCore.dll", EntryPoint = "CheckType")]
        public static extern int CheckQType(byte[] p10);

        [DllImport("ZCore.dll")]
        public static extern int GetLibraryGrade(ref byte p10);

        [DllImport("ZCore.dll")]
        public static extern int OpenGprs();

        [DllImport("ZCore.dll")]
        public static extern int CloseGprs();

        [DllImport("ZCore.dll")]
        public static extern int CheckOnLine();

        [DllImport("ZCore.dll")]
        public static extern int OpenBT();

        [DllImport("ZCore.dll")]
        public static extern int CloseBT();

        [DllImport("ZCore.dll")]
        public static extern int ResetBT();

        [DllImport("ZCore.dll")]
        public static extern int GetA8BluetoothPower();

        [DllImport("ZCore.dll")]
        public static extern void SetA8BluetoothPower(bool IsOn);

        [DllImport("ZCore.dll")]
        public static extern int GetA8WifiPower();

        [DllImport("ZCore.dll")]
        public static extern void SetA8WifiPower(bool IsOn);

        /// <summary>
        /// Imports the Windows CE coredll entry point; the StringBuilder receives Unicode text.
        /// </summary>
        [DllImport("Coredll.dll", EntryPoint = "SystemParametersInfoW", CharSet = CharSet.Unicode)]
        private static extern int SystemParametersInfo4StringsCE(uint uiAction, uint uiParam, StringBuilder pvParam, uint fWinIni);

        /// <summary>
        /// Creates the shared instance on first access; later reads return the same object.
        /// </summary>
        public static ZCore Instance
        {
            get
            {
                if (core == null)
                    core = new ZCore();
                return core;
            }
        }

        /// <summary>
        /// Every construction calls the native Initialize, whether it comes through Instance or a
        /// direct new.
        /// </summary>
        public ZCore()
        {
            ZCore.Initialize();
        }

        public static string GetOemInfo()
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                StringBuilder pvParam = new StringBuilder(50);
                // 258 is the SPI_GETOEMINFO value from the enum below; uiParam passes the buffer
                // capacity of 50 as the size limit.
                ZCore.SystemParametersInfo4StringsCE(258U, (uint)pvParam.Capacity, pvParam, 0U);
                return pvParam.ToString();
            }
            // On platforms other than Windows CE, no system query is made and a fixed string from
            // EncodedStrings is returned.
            return EncodedStrings.Get(31394);
        }

        public ZCore.QType QSeriesType
        {
            get
            {
                // Platforms other than Windows CE get Unknow without the cache being written, so
                // they never reach the native CheckType call.
                if (Environment.OSVersion.Platform != PlatformID.WinCE)
                    return ZCore.QType.Unknow;
                if (this.s_Qtype == ZCore.QType.Init)
                {
                    // If the upper-cased OEM info contains any of the five encoded substrings,
                    // Unknow is returned but s_Qtype stays Init, so this screening runs again on
                    // every read.
                    if (ZCore.GetOemInfo().ToUpper().IndexOf(EncodedStrings.Get(31424)) != -1 || ZCore.GetOemInfo().ToUpper().IndexOf(EncodedStrings.Get(31438)) != -1 || ZCore.GetOemInfo().ToUpper().IndexOf(EncodedStrings.Get(31448)) != -1 || ZCore.GetOemInfo().ToUpper().IndexOf(EncodedStrings.Get(31470)) != -1 || ZCore.GetOemInfo().ToUpper().IndexOf(EncodedStrings.Get(31502)) != -1)
                        return ZCore.QType.Unknow;
                    // Ten-byte buffer for CheckType; at most the first four bytes are inspected
                    // below.
                    byte[] pString = new byte[10];
                    int num = ZCore.CheckQType(pString);
                    if (num == 0)
                        this.s_Qtype = ZCore.QType.Unknow;
                    // A first byte of 255 alone selects QSeries. The longer patterns are tested
                    // before the shorter prefixes that share their leading bytes. For example, a
                    // buffer that matches the four-byte QM1H test is settled there, before the
                    // three-byte QM1 test could claim it, and the two-byte Q6 and Q8 tests come
                    // after every longer pattern that begins with the same bytes.
                    if (pString[0] == byte.MaxValue || (int)pString[0] == 81 && (int)pString[1] == 53 && ((int)pString[2] == 0 || (int)pString[2] == (int)byte.MaxValue))
                        this.s_Qtype = ZCore.QType.QSeries;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 57 && (int)pString[2] == 72)
                        this.s_Qtype = ZCore.QType.Q9H;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 56 && (int)pString[2] == 72)
                        this.s_Qtype = ZCore.QType.Q8H;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 54 && (int)pString[2] == 72)
                        this.s_Qtype = ZCore.QType.Q6H;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 53 && (int)pString[2] == 72)
                        this.s_Qtype = ZCore.QType.Q5H;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 49 && (int)pString[2] == 72)
                        this.s_Qtype = ZCore.QType.Q1H;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 77 && ((int)pString[2] == 49 && (int)pString[3] == 72))
                        this.s_Qtype = ZCore.QType.QM1H;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 77 && ((int)pString[2] == 51 && (int)pString[3] == 72))
                        this.s_Qtype = ZCore.QType.QM3H;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 77 && ((int)pString[2] == 80 && (int)pString[3] == 72))
                        this.s_Qtype = ZCore.QType.QMPH;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 77 && ((int)pString[2] == 51 && (int)pString[3] == 80))
                        this.s_Qtype = ZCore.QType.QM3P;
                    else if ((int)pString[0] == 73 && (int)pString[1] == 72 && ((int)pString[2] == 49 && (int)pString[3] == 48))
                        this.s_Qtype = ZCore.QType.IH10;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 49 && (int)pString[2] == 65)
                        this.s_Qtype = ZCore.QType.Q1A;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 49 && (int)pString[2] == 66)
                        this.s_Qtype = ZCore.QType.Q1B;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 53 && (int)pString[2] == 66)
                        this.s_Qtype = ZCore.QType.Q5B;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 77 && (int)pString[2] == 49)
                        this.s_Qtype = ZCore.QType.QM1;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 77 && (int)pString[2] == 51)
                        this.s_Qtype = ZCore.QType.QM3;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 54)
                        this.s_Qtype = ZCore.QType.Q6;
                    else if ((int)pString[0] == 81 && (int)pString[1] == 56)
                        this.s_Qtype = ZCore.QType.Q8;
                    else if ((int)pString[0] == 65 && (int)pString[1] == 56)
                        this.s_Qtype = ZCore.QType.A8;
                    else
                        this.s_Qtype = ZCore.QType.Unknow;
                }
                // Once classified, later reads skip the native call and return the cached value.
                return this.s_Qtype;
            }
        }

        /// <summary>
        /// Cached device id; empty means it has not been read yet.
        /// </summary>
        private string _ID = string.Empty;

        public string ID
        {
            get
            {
                // If the native call yields an empty string, the cache stays empty and the native
                // call is repeated on the next read.
                if (this._ID.Length == 0)
                {
                    byte[] pstring = new byte[256];
                    ZCore.GetDisplayDeviceIdString(pstring, pstring.Length);
                    // Decodes all 256 bytes, including any zero padding after the text.
                    this._ID = Encoding.ASCII.GetString(pstring, 0, pstring.Length);
                    ZCore id = this;
                    string str1 = this._ID;
                    char[] chArray1 = new char[1];
                    // new char[1] holds a single '\0', so TrimEnd strips the trailing NUL bytes
                    // left from the buffer.
                    string str2 = str1.TrimEnd(chArray1);
                    id._ID = str2;
                }
                return this._ID;
            }
        }
        public enum QType
        {
            /// <summary>
            /// Default value of s_Qtype, used as the "not yet classified" marker.
            /// </summary>
            Init,
            /// <summary>
            /// Returned off Windows CE, when the OEM screening matches, or when no byte pattern
            /// matches.
            /// </summary>
            Unknow,
            QSeries,
            Q1A,
            Q5B,
            Q1B,
            QM1,
            QM3,
            QM3P,
            IH10,
            Q6,
            Q8,
            A8,
            Q9H,
            Q8H,
            Q6H,
            Q5H,
            Q1H,
            QM1H,
            QM3H,
            QMPH,
            New,
        }

        /// <summary>
        /// Only 258 is used, and GetOemInfo passes it as a literal rather than through this enum.
        /// </summary>
        private enum SystemParametersInfoActions : uint
        {
            SPI_GETPLATFORMTYPE = 257,
            SPI_GETOEMINFO = 258,
        }

        /// <summary>
        /// Types reported as having a serial port by GetIsHaveSerial.
        /// </summary>
        private QType[] HaveSerialTypes = new QType[] { QType.Q1A, QType.Q1B, QType.Q5B };

        public bool GetIsHaveSerial()
        {
            // The cast uses the array's IList.Contains, which compares by value against the
            // classified type.
            return ((IList)HaveSerialTypes).Contains(this.QSeriesType);
        }

        /// <summary>
        /// Q1H appears here as well as in the network and A8 lists, so the checks are not mutually
        /// exclusive.
        /// </summary>
        private QType[] InnerGPSTypes = new QType[] { QType.Q5B, QType.Q1A, QType.Q1B, QType.Q1H };
        public bool GetIsHaveInnerGPS()
        {
            return ((IList)InnerGPSTypes).Contains(this.QSeriesType);
        }

        /// <summary>
        /// Covers both the three QM types and every member of A8Types.
        /// </summary>
        private QType[] HaveNetTypes = new QType[] { QType.QM1, QType.QM3, QType.QM3P, QType.A8, QType.Q9H, QType.Q8H, QType.Q1H, QType.Q5H, QType.Q6H, QType.QM1H, QType.QM3H, QType.QMPH };
        public bool GetIsHaveNetMode()
        {
            return ((IList)HaveNetTypes).Contains(this.QSeriesType);
        }


        /// <summary>
        /// Every type in this list is also in HaveNetTypes, so GetIsA8Type being true implies
        /// GetIsHaveNetMode is true.
        /// </summary>
        private QType[] A8Types = new QType[] { QType.A8, QType.Q9H, QType.Q8H, QType.Q1H, QType.Q5H, QType.Q6H, QType.QM1H, QType.QM3H, QType.QMPH };
        public bool GetIsA8Type()
        {
            return ((IList)A8Types).Contains(this.QSeriesType);
        }
    }
}
