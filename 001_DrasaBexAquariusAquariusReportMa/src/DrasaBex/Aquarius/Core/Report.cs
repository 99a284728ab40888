using System;
using System.Configuration;
using System.Diagnostics;

namespace DrasaBex.Aquarius.Core
{
    /// <summary>
    ///   Entry to the report component. An accessor is handed out only once the report templates
    ///   are synchronized.
    /// </summary>
    public static class Report
    {
        public static bool ReportSynchronizationComplete { get; set; }

        public static ReportAccessor GetReportAccessor()
        {
            return ReportSynchronizationComplete ? new ReportAccessor() : null;
        }
    }

    /// <summary>
    ///   Hands report documents to Microsoft Word. The Word program is the appSettings key
    ///   "WordApplication" (default WINWORD.EXE), given relative to the program's folder or absolute.
    /// </summary>
    public class ReportAccessor
    {
        public void OpenWordDocument(string path)
        {
            string word = ConfigurationManager.AppSettings["WordApplication"] ?? "WINWORD.EXE";
            string local = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, word);
            using (Process process = Process.Start(new ProcessStartInfo(System.IO.File.Exists(local) ? local : word, "\"" + path + "\"") { UseShellExecute = false }))
                process.WaitForExit();
        }
    }
}
