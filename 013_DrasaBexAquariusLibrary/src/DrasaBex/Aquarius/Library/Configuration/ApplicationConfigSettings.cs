using System.Configuration;

namespace DrasaBex.Aquarius.Library.Configuration
{
    /// <summary>
    ///   Settings of the program, read from the appSettings of its .config file; a missing key
    ///   gives the default.
    /// </summary>
    public static class ApplicationConfigSettings
    {
        public static bool EnableAQiLog => Read("EnableAQiLog", true);

        public static int AQiLogLevel => Read("AQiLogLevel", 3);

        public static int MaxAQiLogFileSizeMB => Read("MaxAQiLogFileSizeMB", 10);

        public static string AQiLogFilter => ConfigurationManager.AppSettings["AQiLogFilter"] ?? string.Empty;

        public static bool ImmediateFlushLog => Read("ImmediateFlushLog", true);

        /// <summary>
        ///   The file holding AQi's default command line (AQi.cmd.setting in the program's folder).
        /// </summary>
        public static string CommandLineSettingFile => ConfigurationManager.AppSettings["CommandLineSettingFile"] ?? "AQi.cmd.setting";

        public static bool EnableNVRCache => Read("EnableNVRCache", false);

        private static bool Read(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : defaultValue;
        }

        private static int Read(string key, int defaultValue)
        {
            int value;
            return int.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : defaultValue;
        }
    }
}
