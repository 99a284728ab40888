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
            string caller = method == null ? "" : method.DeclaringType?.FullName + "." + method.Name;
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + category + " " + caller + ": " + message;
            lock (sync)
            {
                File.AppendAllText(LogFilePath, line + Environment.NewLine);
            }
        }
    }
}
