namespace VersiyonGuncelleme.Properties {
    /// <summary>
    /// Application settings of the web service client. The address is read from the
    /// applicationSettings section of the program's App.config and defaults to the web service
    /// stand-in on this machine.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8731/WebService.asmx")]
        public string VersiyonGuncelleme_MustahsilWS_WebService {
            get {
                return ((string)(this["VersiyonGuncelleme_MustahsilWS_WebService"]));
            }
        }
    }
}
