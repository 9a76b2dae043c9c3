namespace QUADATIA.CommunicationLibrary.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Stays null until ResourceManager is first read. After that it holds the one manager that
        /// every getter below uses.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, which makes each lookup use the calling thread's CurrentUICulture.
        /// Because the field is static, a value set here applies to every thread at once, not just
        /// the thread that set it.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static, so an instance holds no state. The attribute stops code analysis
        /// from reporting this constructor as never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // The manager is created on first access rather than when the type loads, so no
            // resources are read until a text or image is requested.
            get {
                // Two threads can pass this check together and each build a manager. The later
                // assignment wins. Both managers read the same base name from the same assembly,
                // so lookups return the same entries either way.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resources of this assembly. If it
                    // stops matching, construction still succeeds, but the first GetString or
                    // GetObject call throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QUADATIA.CommunicationLibrary.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                // Later calls skip construction and return the cached instance.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns the last value set, including null. Null means "follow the thread's
                // CurrentUICulture", not "no culture".
                return resourceCulture;
            }
            set {
                // Nothing is validated. Assigning null brings back the per-thread culture. The
                // change affects the next lookup through any getter, and strings or bitmaps
                // already handed out are not refreshed.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Cancel {
            get {
                // The resource name is whatever E9VEmTJ6Q returns for the given argument, so the
                // property name does not decide which entry is read. GetObject looks for that name
                // in the requested culture and its parent cultures, then the neutral resources. It
                // returns null if no set has the entry.
                object obj = ResourceManager.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26262), resourceCulture);
                // This is a direct cast. A null result passes through as a null Bitmap. An entry
                // of any other type throws InvalidCastException here, inside the getter.
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap CancelPressed {
            get {
                // Follows the same null-or-Bitmap rule as Cancel, so callers that draw this image
                // must allow for a missing entry.
                object obj = ResourceManager.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26278), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CommType_BluetoothCF {
            get {
                // GetString returns null when the name is found in no resource set, so callers
                // that display this text need to handle null. If the entry exists but is not a
                // string, it throws InvalidOperationException.
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26308), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CommType_BluetoothIC {
            get {
                // Example: with Culture left null and CurrentUICulture set to de-DE, the lookup
                // tries de-DE, then de, then the neutral resources, and uses the first set that
                // has the entry.
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26352), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CommType_BluetoothQ5 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26396), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CommType_SerialPort {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26440), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CommType_SerialPort_Q {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26482), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Error_Get5800Voltage {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26528), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Error_Get5800WorkMode {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26572), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Error_GetGpsID {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26618), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Error_GetV8V9SI {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26650), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Exception_UnsupportCommand {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26684), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Exception_UnsupportCommType {
            get {
                // Like every getter here, this does a fresh lookup on each read. Changing Culture
                // between two reads can return two different texts.
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26740), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Exception_UnsupportGpsBoard {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26798), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Exception_UnsupportDallaRiaType {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26856), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_ButtonClose {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26918), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_ButtonConnect {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26954), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_label_Connect {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(26994), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_label_FailConnect {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27034), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_label_NoCard {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27082), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_label_SuccesConnect {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27120), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_lblOpen_Fail {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27172), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_lblOpen_Success {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27210), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_lblSetGprs_Intial {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27254), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_lblUserPassword_Fail {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27302), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_lblUserPassword_Normal {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27356), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_lblUserPassword_OK {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27414), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GPRS_MSG_OutTime {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27464), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GpsBoard_Cmc {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27500), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GpsBoard_Csi {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27528), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GpsBoard_ISuite {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27556), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GpsBoard_K5 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27590), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GpsBoard_Magellan {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27616), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GpsBoard_Novatel {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27654), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap HPC_General {
            get {
                // Follows the same rule as Cancel. A device image missing for the active culture
                // falls back to the neutral resources before null is returned.
                object obj = ResourceManager.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27690), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap HPC_HHP9500 {
            get {
                object obj = ResourceManager.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27716), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap HPC_PENTAX {
            get {
                object obj = ResourceManager.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27742), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap HPC_Psion7525 {
            get {
                object obj = ResourceManager.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27766), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap HPC_Q5 {
            get {
                object obj = ResourceManager.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27796), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap HPC_Recon1 {
            get {
                object obj = ResourceManager.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27812), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap HPC_Recon2 {
            get {
                object obj = ResourceManager.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27836), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string MSG_BT_CONNECT_FAILD {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27860), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Msg_ConnectBreak {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27904), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Msg_GetBordInfoFailed {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27940), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Msg_GPSNotReady {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(27986), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Msg_InvalidInput {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28020), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string MSG_OEM_Wrong {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28056), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string MSG_RefTypeChangeAsk {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28086), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Msg_SetBase_H_Error {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28130), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string MSG_STATIC_DELETE_ERROR1 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28172), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string MSG_STM_BT_FAILD {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28224), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string MSG_Title_Alert {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28260), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Msg_Update_Failed {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28294), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Msg_Update_NextTime {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28332), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Msg_Update_No {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28374), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Msg_Update_Now {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28404), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Msg_Update_Sucess {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28436), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Msg_Update_TimeOut {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28474), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Msg_VPNUserNameAndPasswordAnalyseFailed {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28514), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string MSG_WIRELESSSETTING_ERROR_SET_CITYNUM {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28596), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap off {
            get {
                // Returns null or a Bitmap, like the other image getters. An entry of any other
                // type under this name throws at the cast.
                object obj = ResourceManager.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28674), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap on {
            get {
                object obj = ResourceManager.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28684), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string String_BT_busy {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28692), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_BT {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28724), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_BTConnecting {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28740), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_CSI_BASE_POSITION_ERROR {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28776), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_CSI_CHANGING_RTK {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28834), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_CSI_CLEAR {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28878), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_CSI_INIT_BASE_ERROR {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28908), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_CSI_RTD_ERROR {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28958), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_CSI_RTD_LOCKING {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(28996), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_ERROR {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29038), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_CANCEL {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29060), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_CONNECT_STEP1 {
            get {
                // Each connection-step text is looked up separately, so a culture change between
                // steps can mix languages within one sequence.
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29094), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_CONNECT_STEP2 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29142), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_CONNECT_STEP3 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29190), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_CONNECT_STEP4 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29238), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_CONNECT_STEP5 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29286), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_CONNECT_STEP6 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29334), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_CORRECT {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29382), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_FAILD {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29418), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_GETSOURCETABLE {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29450), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_GETSOURCETABLE_DONE {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29500), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_INCORRECT {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29560), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_NODETEST {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29600), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_GPRS_TESTING {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29638), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_HPC_9500a {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29674), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_HPC_9500b {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29704), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_HPC_General {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29734), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_HPC_Help_Baudrate {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29768), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_HPC_Help_CommType {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29814), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_HPC_Help_Dophin9500_1 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29860), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_HPC_Help_HPC {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29914), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_HPC_Help_Oem {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29950), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_HPC_Help_Psion2 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(29986), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_HPC_Help_Q5 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30028), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_HPC_Help_Recon2 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30062), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_HPC_Psion7525 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30104), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_HPC_Psion7525_2 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30142), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_HPC_Q5 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30184), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_HPC_Recon1 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30208), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_HPC_Recon2 {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30240), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_NetMode {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30272), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_Serial {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30298), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestCommand_ExCmdSupport {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30322), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestCommand_ExCmdSupportResultFalse {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30382), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestCommand_ExCmdSupportResultTrue {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30464), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_Base {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30544), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_Cors {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30588), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_DataLink {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30632), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_EndDay {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30684), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_ExternRadio {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30732), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_Firmware {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30790), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_GpsPower {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30842), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_InnerRadio {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30894), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_IsCors {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30950), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_Passed {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(30998), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_Rover {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(31046), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_Static {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(31092), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_Successful {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(31140), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_Wireless {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(31196), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_WorkMode {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(31248), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_TestConnect_QUADATIA {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(31300), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TXT_UNKNOW {
            get {
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(31342), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_Updating {
            get {
                // The last getter also reads with resourceCulture, so setting Culture changes this
                // text as well.
                return ResourceManager.GetString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(31366), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap HPC_VELRAVO {
            get {
                object obj = ResourceManager.GetObject("HPC_VELRAVO", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Str_HPC_CR2 {
            get {
                return ResourceManager.GetString("Str_HPC_CR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Str_HPC_cr3 {
            get {
                return ResourceManager.GetString("Str_HPC_cr3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Str_HPC_General {
            get {
                return ResourceManager.GetString("Str_HPC_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Str_HPC_Q5 {
            get {
                return ResourceManager.GetString("Str_HPC_Q5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Str_HPC_Psion2 {
            get {
                return ResourceManager.GetString("Str_HPC_Psion2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_HPC_CR2 {
            get {
                return ResourceManager.GetString("Txt_HPC_CR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_HPC_cr3 {
            get {
                return ResourceManager.GetString("Txt_HPC_cr3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Txt_HPC_1 {
            get {
                return ResourceManager.GetString("Txt_HPC_1", resourceCulture);
            }
        }
    }
}
