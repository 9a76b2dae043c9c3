namespace QUADATIA.UI.Properties {
    /// <summary>
    ///  A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///  Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QUADATIA.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///  Overrides the current threads CurrentUICulture property for all
        ///  resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Msg_PPCBatterystatus {
            get {
                return ResourceManager.GetString("Msg_PPCBatterystatus", resourceCulture);
            }
        }
        
        internal static string Msg_ReceiverBatterystatus {
            get {
                return ResourceManager.GetString("Msg_ReceiverBatterystatus", resourceCulture);
            }
        }
        
        internal static string Txt_Battery_Charging {
            get {
                return ResourceManager.GetString("Txt_Battery_Charging", resourceCulture);
            }
        }
        
        internal static string Txt_Battery_Critical {
            get {
                return ResourceManager.GetString("Txt_Battery_Critical", resourceCulture);
            }
        }
        
        internal static string Txt_Battery_High {
            get {
                return ResourceManager.GetString("Txt_Battery_High", resourceCulture);
            }
        }
        
        internal static string Txt_Battery_Low {
            get {
                return ResourceManager.GetString("Txt_Battery_Low", resourceCulture);
            }
        }
        
        internal static string Txt_Battery_None {
            get {
                return ResourceManager.GetString("Txt_Battery_None", resourceCulture);
            }
        }
        
        internal static string Txt_Battery_Unknown {
            get {
                return ResourceManager.GetString("Txt_Battery_Unknown", resourceCulture);
            }
        }
        
        internal static string txtDescription_Cancel {
            get {
                return ResourceManager.GetString("txtDescription_Cancel", resourceCulture);
            }
        }
        
        internal static string txtDescription_Close {
            get {
                return ResourceManager.GetString("txtDescription_Close", resourceCulture);
            }
        }
        
        internal static string txtDescription_Menu {
            get {
                return ResourceManager.GetString("txtDescription_Menu", resourceCulture);
            }
        }
        
        internal static string txtDescription_OK {
            get {
                return ResourceManager.GetString("txtDescription_OK", resourceCulture);
            }
        }
        
        internal static string txtKey_Down {
            get {
                return ResourceManager.GetString("txtKey_Down", resourceCulture);
            }
        }
        
        internal static string txtKey_Enter {
            get {
                return ResourceManager.GetString("txtKey_Enter", resourceCulture);
            }
        }
        
        internal static string txtKey_Left {
            get {
                return ResourceManager.GetString("txtKey_Left", resourceCulture);
            }
        }
        
        internal static string txtKey_NumPad {
            get {
                return ResourceManager.GetString("txtKey_NumPad", resourceCulture);
            }
        }
        
        internal static string txtKey_Right {
            get {
                return ResourceManager.GetString("txtKey_Right", resourceCulture);
            }
        }
        
        internal static string txtKey_Space {
            get {
                return ResourceManager.GetString("txtKey_Space", resourceCulture);
            }
        }
        
        internal static string txtKey_Up {
            get {
                return ResourceManager.GetString("txtKey_Up", resourceCulture);
            }
        }
        
        internal static string txtKey_Alt {
            get {
                return ResourceManager.GetString("txtKey_Alt", resourceCulture);
            }
        }
        
        internal static string txtKey_Ctrl {
            get {
                return ResourceManager.GetString("txtKey_Ctrl", resourceCulture);
            }
        }
        
        internal static string txtKey_Esc {
            get {
                return ResourceManager.GetString("txtKey_Esc", resourceCulture);
            }
        }
        
        internal static string txtKey_PrtScn {
            get {
                return ResourceManager.GetString("txtKey_PrtScn", resourceCulture);
            }
        }
        
        internal static string txtKey_Shift {
            get {
                return ResourceManager.GetString("txtKey_Shift", resourceCulture);
            }
        }
        
        internal static string Txt_Solution_exp_Fix {
            get {
                return ResourceManager.GetString("Txt_Solution_exp_Fix", resourceCulture);
            }
        }
        
        internal static string Txt_Solution_exp_Int {
            get {
                return ResourceManager.GetString("Txt_Solution_exp_Int", resourceCulture);
            }
        }
        
        internal static string Txt_Solution_exp_Float {
            get {
                return ResourceManager.GetString("Txt_Solution_exp_Float", resourceCulture);
            }
        }
        
        internal static string Txt_Solution_exp_RTD {
            get {
                return ResourceManager.GetString("Txt_Solution_exp_RTD", resourceCulture);
            }
        }
        
        internal static string Txt_Solution_exp_WAAS {
            get {
                return ResourceManager.GetString("Txt_Solution_exp_WAAS", resourceCulture);
            }
        }
        
        internal static string Txt_Solution_exp_Unkown {
            get {
                return ResourceManager.GetString("Txt_Solution_exp_Unkown", resourceCulture);
            }
        }
        
        internal static string Txt_Solution_exp_Single {
            get {
                return ResourceManager.GetString("Txt_Solution_exp_Single", resourceCulture);
            }
        }
        
        internal static string Txt_Solution_exp_None {
            get {
                return ResourceManager.GetString("Txt_Solution_exp_None", resourceCulture);
            }
        }
        
        internal static string TXT_HISTOGRAM_X {
            get {
                return ResourceManager.GetString("TXT_HISTOGRAM_X", resourceCulture);
            }
        }
        
        internal static string TXT_HISTOGRAM_Y {
            get {
                return ResourceManager.GetString("TXT_HISTOGRAM_Y", resourceCulture);
            }
        }
        
        internal static string TXT_HISTOGRAM_H {
            get {
                return ResourceManager.GetString("TXT_HISTOGRAM_H", resourceCulture);
            }
        }
        
        internal static string TXT_HISTOGRAM_N {
            get {
                return ResourceManager.GetString("TXT_HISTOGRAM_N", resourceCulture);
            }
        }
        
        internal static string TXT_HISTOGRAM_E {
            get {
                return ResourceManager.GetString("TXT_HISTOGRAM_E", resourceCulture);
            }
        }
        
        internal static string TXT_HISTOGRAM_Z {
            get {
                return ResourceManager.GetString("TXT_HISTOGRAM_Z", resourceCulture);
            }
        }
        
        internal static string TXT_PLANE {
            get {
                return ResourceManager.GetString("TXT_PLANE", resourceCulture);
            }
        }
        
        internal static string TXT_LESS {
            get {
                return ResourceManager.GetString("TXT_LESS", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap ColorWheel {
            get {
                object obj = ResourceManager.GetObject("ColorWheel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Move16 {
            get {
                object obj = ResourceManager.GetObject("Move16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Move16Gray {
            get {
                object obj = ResourceManager.GetObject("Move16Gray", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap up {
            get {
                object obj = ResourceManager.GetObject("up", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap down {
            get {
                object obj = ResourceManager.GetObject("down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap left {
            get {
                object obj = ResourceManager.GetObject("left", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap right {
            get {
                object obj = ResourceManager.GetObject("right", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
