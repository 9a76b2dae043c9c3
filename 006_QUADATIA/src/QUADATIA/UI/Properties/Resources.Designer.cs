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
    }
}
