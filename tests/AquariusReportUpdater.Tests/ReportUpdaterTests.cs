/*
 * Each test runs the updater executable under Mono as a separate process, with HOME and
 * MONO_REGISTRY_PATH pointed into a fresh temporary root so that registry writes land as files
 * under it. A test first builds a system folder holding shared report templates, plus a folder of
 * new templates. It then runs the program with three arguments: the backup folder, the
 * new-template folder and the system folder. Finally it checks file contents and the registry's
 * values.xml files, or, for too few arguments, the printed usage text.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace AquariusReportUpdater.Tests
{
    public class ReportUpdaterTests
    {
        // Runs the program under Mono as a user would, with the registry kept in a temporary folder.
        static string Run(string root, params string[] args)
        {
            // UseShellExecute must be false for output to be redirected, and the working directory
            // is the test's base directory so that the bare executable name given to mono is found
            // there.
            var psi = new ProcessStartInfo("mono", "AquariusReportUpdater.exe " + string.Join(" ", args))
            {
                UseShellExecute = false, RedirectStandardOutput = true,
                WorkingDirectory = System.AppDomain.CurrentDomain.BaseDirectory
            };
            // Mono keeps the CurrentUser hive under HOME/.mono/registry, which is why the first
            // test reads home/.mono/registry/CurrentUser.
            psi.EnvironmentVariables["HOME"] = Path.Combine(root, "home");
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "reg");
            using (var p = Process.Start(psi))
            {
                // All output is read before WaitForExit, so a child that fills the pipe buffer
                // cannot block waiting on a parent that is itself waiting for the child to exit.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        [Fact]
        public void UpdateBacksUpCopiesRestoresAndWritesRegistry()
        {
            // A random name gives each test its own root, so tests never see one another's files
            // or registry.
            string root = Path.Combine(Path.GetTempPath(), "aru" + Path.GetRandomFileName());
            string sys = Path.Combine(root, "sys"), shared = Path.Combine(sys, "AquariusShared");
            // The old a.doc should be backed up and then replaced, ReportTemplate.de removed, and
            // the customized report and SiteInfo left untouched.
            Write(Path.Combine(shared, "AquariusReport/ReportTemplate/a.doc"), "old");
            Write(Path.Combine(shared, "AquariusReport/ReportTemplate/SiteInfo/site.txt"), "site");
            Write(Path.Combine(shared, "AquariusReport/ReportTemplate.de/a.doc"), "stale");
            Write(Path.Combine(shared, "CustomizedAquariusReport/c.doc"), "custom");
            Write(Path.Combine(root, "new/AquariusReport/ReportTemplate/a.doc"), "new");
            Directory.CreateDirectory(Path.Combine(root, "backup"));

            Run(root, Path.Combine(root, "backup"), Path.Combine(root, "new"), sys);

            Assert.Equal("old", File.ReadAllText(Path.Combine(root, "backup/AquariusShared/AquariusReport/ReportTemplate/a.doc")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(shared, "AquariusReport/ReportTemplate/a.doc")));
            Assert.False(Directory.Exists(Path.Combine(shared, "AquariusReport/ReportTemplate.de")));
            Assert.Equal("custom", File.ReadAllText(Path.Combine(shared, "CustomizedAquariusReport/c.doc")));
            Assert.Equal("site", File.ReadAllText(Path.Combine(shared, "AquariusReport/ReportTemplate/SiteInfo/site.txt")));
            // Both the LocalMachine hive and the CurrentUser hive must record the shared
            // AquariusReport folder.
            foreach (string values in new[] { "reg/LocalMachine", "home/.mono/registry/CurrentUser" })
                Assert.Contains(Path.Combine(shared, "AquariusReport"),
                    File.ReadAllText(Path.Combine(root, values, "software/drasabex/iivs/report/values.xml")));
        }

        [Fact]
        public void ReportKeyWithoutFolderValueStillUpdatesAndWritesRegistry()
        {
            string root = Path.Combine(Path.GetTempPath(), "aru" + Path.GetRandomFileName());
            string sys = Path.Combine(root, "sys"), shared = Path.Combine(sys, "AquariusShared");
            // The report key exists with an empty values.xml, so it has no folder value, and no
            // backup folder or old template exists beforehand.
            Write(Path.Combine(root, "reg/LocalMachine/software/drasabex/iivs/report/values.xml"), "<values/>");
            Write(Path.Combine(shared, "AquariusReport/ReportTemplate/SiteInfo/site.txt"), "site");
            Write(Path.Combine(root, "new/AquariusReport/ReportTemplate/a.doc"), "new");

            Run(root, Path.Combine(root, "backup"), Path.Combine(root, "new"), sys);

            Assert.Equal("new", File.ReadAllText(Path.Combine(shared, "AquariusReport/ReportTemplate/a.doc")));
            Assert.Equal("site", File.ReadAllText(Path.Combine(shared, "AquariusReport/ReportTemplate/SiteInfo/site.txt")));
            Assert.Contains(Path.Combine(shared, "AquariusReport"),
                File.ReadAllText(Path.Combine(root, "reg/LocalMachine/software/drasabex/iivs/report/values.xml")));
        }

        [Fact]
        public void FewerThanThreeArgumentsPrintsUsage()
        {
            // With only two arguments the program should print usage, so the shared temporary
            // folder can serve as the root.
            string output = Run(Path.GetTempPath(), "a", "b");
            Assert.Contains("AquariusReportUpdater Usage:", output);
        }
    }
}
