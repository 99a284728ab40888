using Microsoft.Win32;

namespace DrasaBex.Aquarius.Library.Common
{
    /// <summary>
    ///   Folders of the shared report tree. The report updater writes where the report folder is
    ///   (registry value Software\DrasaBex\IIVS\Report\ReportFolder); the templates sit in its
    ///   ReportTemplate folder.
    /// </summary>
    public static class Path
    {
        private const string regReport = @"Software\DrasaBex\IIVS\Report";
        private const string keyReport = "ReportFolder";
        private const string DefaultReportPath = @"C:\AquariusShared\AquariusReport";

        public static string GetReportTemplatePath()
        {
            string reportFolder = null;
            using (RegistryKey reportKey = Registry.LocalMachine.OpenSubKey(regReport, false))
            {
                if (reportKey != null)
                    reportFolder = reportKey.GetValue(keyReport) as string;
            }
            if (string.IsNullOrEmpty(reportFolder))
                reportFolder = DefaultReportPath;
            return System.IO.Path.Combine(reportFolder, "ReportTemplate");
        }
    }
}
