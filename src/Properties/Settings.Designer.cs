namespace FSEINI.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://127.0.0.1/FSEInfo/fseRecuperoInformativa.asmx")]
        public string FSEINI_fseRecuperoInformativa_fseRecuperoInformativa {
            get {
                return ((string)(this["FSEINI_fseRecuperoInformativa_fseRecuperoInformativa"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://fse-host.example/FSEInfo/fseComunicazioneConsensi.asmx")]
        public string FSEINI_fseComunicazioneConsensi_fseComunicazioneConsensi {
            get {
                return ((string)(this["FSEINI_fseComunicazioneConsensi_fseComunicazioneConsensi"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://127.0.0.1/FSEInfo/fseStatoConsensi.asmx")]
        public string FSEINI_fseStatoConsensi_fseStatoConsensi {
            get {
                return ((string)(this["FSEINI_fseStatoConsensi_fseStatoConsensi"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://127.0.0.1/FSEInfo/fseRicercaDocumenti.asmx")]
        public string FSEINI_fseRicercaDocumenti_fseRicercaDocumenti {
            get {
                return ((string)(this["FSEINI_fseRicercaDocumenti_fseRicercaDocumenti"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://127.0.0.1/FSEInfo/fseRecuperoDocumento.asmx")]
        public string FSEINI_fseRecuperoDocumento_fseRecuperoDocumento {
            get {
                return ((string)(this["FSEINI_fseRecuperoDocumento_fseRecuperoDocumento"]));
            }
        }
    }
}
