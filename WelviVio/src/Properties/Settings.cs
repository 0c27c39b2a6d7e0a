using System.Configuration;

namespace WelviVio.Properties
{
    /// <summary>
    /// The program's settings: the main window placement (per user) and the online help address
    /// pattern ({0} is the UI culture, e.g. en-us).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string MainWindowPlacement
        {
            get { return (string)this["MainWindowPlacement"]; }
            set { this["MainWindowPlacement"] = value; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1/WelviVio/help/{0}/index.html")]
        public string Online_Help_URL_Pattern
        {
            get { return (string)this["Online_Help_URL_Pattern"]; }
        }
    }
}
