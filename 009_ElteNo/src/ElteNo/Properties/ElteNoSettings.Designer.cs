#pragma warning disable 1591

namespace ElteNo.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class ElteNoSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static ElteNoSettings defaultInstance = ((ElteNoSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ElteNoSettings())));
        
        public static ElteNoSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RadiologyLastDir {
            get {
                return ((string)(this["RadiologyLastDir"]));
            }
            set {
                this["RadiologyLastDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MediaLastDir {
            get {
                return ((string)(this["MediaLastDir"]));
            }
            set {
                this["MediaLastDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LabsLastDir {
            get {
                return ((string)(this["LabsLastDir"]));
            }
            set {
                this["LabsLastDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ClientWarnings {
            get {
                return ((string)(this["ClientWarnings"]));
            }
            set {
                this["ClientWarnings"] = value;
            }
        }
    }
}

#pragma warning restore 1591
