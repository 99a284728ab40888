using System;
using System.IO;
using System.Reflection;

namespace DrasaBex.Aquarius.Library.Logging
{
    /// <summary>
    ///   Log categories the callers name.
    /// </summary>
    public enum Category
    {
        ERROR,
        INFORMATION,
        UI,
        ToolKit,
        MedicalApplicationFramework,
        AqActiveTDAComputationPluginContext
    }

    /// <summary>
    ///   Writes log lines to the AQi log file (AQi.log in the temporary folder).
    /// </summary>
    public static class AQiLogger
    {
        private static readonly object sync = new object();

        public static string LogFilePath = Path.Combine(Path.GetTempPath(), "AQi.log");

        public static bool LogVerboseEnabled { get; set; }

        private static bool enabled = true;
        private static int logLevel = int.MaxValue;
        private static long maxFileSize = long.MaxValue;
        private static string[] filter = new string[0];

        /// <summary>
        ///   Applies the program's log settings: on or off, the highest level written (1 error,
        ///   2 warning, 3 information and plain lines, 4 verbose), the size in MB at which the file
        ///   is moved to AQi.log.old, and the categories written (comma-separated; empty for all).
        ///   Lines are always written through at once, so immediateFlush changes nothing here.
        /// </summary>
        public static void UpdtateLoggingSetting(bool enable, int level, int maxFileSizeMB, string categoryFilter, bool immediateFlush)
        {
            enabled = enable;
            logLevel = level;
            maxFileSize = maxFileSizeMB * 1024L * 1024L;
            filter = string.IsNullOrEmpty(categoryFilter) ? new string[0] : categoryFilter.Split(',');
        }

        public static void Log(MethodBase method, string message)
        {
            Write("LOG", null, method, message);
        }

        public static void LogError(Category category, MethodBase method, string message)
        {
            Write("ERROR", category, method, message);
        }

        public static void LogWarning(Category category, MethodBase method, string message)
        {
            Write("WARNING", category, method, message);
        }

        public static void LogInformation(Category category, MethodBase method, string message)
        {
            Write("INFORMATION", category, method, message);
        }

        public static void LogVerbose(Category category, MethodBase method, string message)
        {
            if (LogVerboseEnabled)
                Write("VERBOSE", category, method, message);
        }

        private static void Write(string level, Category? category, MethodBase method, string message)
        {
            int rank = level == "ERROR" ? 1 : level == "WARNING" ? 2 : level == "VERBOSE" ? 4 : 3;
            if (!enabled || rank > logLevel || (category != null && filter.Length > 0 && Array.IndexOf(filter, category.ToString()) < 0))
                return;
            string caller = method == null ? "" : method.DeclaringType?.FullName + "." + method.Name;
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + category + " " + caller + ": " + message;
            lock (sync)
            {
                if (File.Exists(LogFilePath) && new FileInfo(LogFilePath).Length >= maxFileSize)
                {
                    File.Delete(LogFilePath + ".old");
                    File.Move(LogFilePath, LogFilePath + ".old");
                }
                File.AppendAllText(LogFilePath, line + Environment.NewLine);
            }
        }
    }
}
