/*
 * Opens the test report document from the report template folder through the report accessor, or
 * prints the missing path and waits for a key press when the file is absent.
 */
using DrasaBex.Aquarius.Core;
using System.IO;

namespace DrasaBex.Aquarius.AquariusReportMacroTester
{
    class AquariusReportMacroTester
    {
        static void Main(string[] args)
        {
            string testDocument = Path.Combine(DrasaBex.Aquarius.Library.Common.Path.GetReportTemplatePath(), "TestReport.doc");
            if (false == File.Exists(testDocument))
            {
                System.Console.WriteLine("The test report document does not exist: " + testDocument);
                System.Console.ReadKey();
                return;
            }

            Report.ReportSynchronizationComplete = true;
            var reportManager = Report.GetReportAccessor();
            // If GetReportAccessor returns null, the null-conditional call skips opening and the
            // program exits without any message.
            reportManager?.OpenWordDocument(testDocument);
        }
    }
}
