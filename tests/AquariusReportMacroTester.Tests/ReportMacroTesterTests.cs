/*
 * Tests the report macro tester through Mono's file-backed registry, rooted in a new temporary
 * folder. Run writes the ReportFolder value there, starts the program with MONO_REGISTRY_PATH
 * pointing at that folder, sends one empty line on standard input and returns all of its output.
 * The single test runs the program twice: once before the template document exists and once after
 * it is written.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace AquariusReportMacroTester.Tests
{
    public class ReportMacroTesterTests
    {
        // Runs the program under Mono with the registry kept in root/reg, holding the report folder
        // the way the report updater leaves it.
        static string Run(string root)
        {
            string values = Path.Combine(root, "reg/LocalMachine/software/drasabex/iivs/report/values.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(values));
            File.WriteAllText(values, "<values><value name=\"ReportFolder\" type=\"string\">" + Path.Combine(root, "AquariusReport") + "</value></values>");
            var psi = new ProcessStartInfo("mono", "AquariusReportMacroTester.exe")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true,
                WorkingDirectory = System.AppDomain.CurrentDomain.BaseDirectory
            };
            // Mono reads Microsoft.Win32.Registry from files under this folder, so the values.xml
            // written above is what the program sees under LocalMachine.
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "reg");
            using (var p = Process.Start(psi))
            {
                p.StandardInput.WriteLine();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void OpensTheTestReportThroughWordOrReportsItMissing()
        {
            // A random folder name means the first run always finds no document.
            string root = Path.Combine(Path.GetTempPath(), "armt" + Path.GetRandomFileName());
            string document = Path.Combine(root, "AquariusReport/ReportTemplate/TestReport.doc");

            Assert.Equal("The test report document does not exist: " + document, Run(root).Trim());

            Directory.CreateDirectory(Path.GetDirectoryName(document));
            File.WriteAllText(document, "report");
            // "report" is 6 bytes, the size the program prints.
            Assert.Equal("Word stand-in: opened document " + document + " (6 bytes)", Run(root).Trim());
        }
    }
}
