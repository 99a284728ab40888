/*
 * Runs the quick starter end to end and checks the records it leaves. Each test runs the test
 * executable under Mono with Driver's arguments, keeps the lines it prints, then compares the AQi
 * log's start and stop entries and the final "running:" line. Run, StopAll and AQiLog share fixed
 * files in the build folder, so every run first stops any AQi and deletes the log. Every test
 * except the Quit test ends with StopAll; in that test the Quit action itself stops the background
 * AQi.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace AquariusQuickStarter.Tests
{
    // Each test starts the quick starter as Program.Main does, from the folder holding it and the
    // AQi stand-in (whose AQi-stand-in.log records how each AQi was started and stopped), and acts
    // on it through Driver. Needs a display: xvfb-run -a dotnet test.
    public class QuickStarterTests
    {
        /// <summary>
        /// The folder the test assembly runs from, which also holds AQi.exe, its log and the
        /// setting file. The paths are fixed, so all tests read and write the same files.
        /// </summary>
        static readonly string Dir = System.AppDomain.CurrentDomain.BaseDirectory;
        static readonly string Log = Path.Combine(Dir, "AQi-stand-in.log");
        static readonly string Setting = Path.Combine(Dir, "AQi.cmd.setting");

        // The driver's lines, the last being "running: <AQi process id or none>".
        static List<string> Run(params string[] args)
        {
            // StopAll runs before the delete, so its own log entries are wiped and the log records
            // only this run's AQi starts.
            StopAll();
            File.Delete(Log);
            // Each argument is quoted so that empty values ("") and values with spaces ("-Monitor
            // 1") reach Driver as one argument each.
            var psi = new ProcessStartInfo("mono", "AquariusQuickStarter.Tests.exe " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Dir
            };
            // Read up to the driver's last line: a background AQi keeps the output open.
            var output = new List<string>();
            using (var p = Process.Start(psi))
            {
                for (string line; (line = p.StandardOutput.ReadLine()) != null;)
                {
                    if (!line.StartsWith("AQi stand-in"))
                        output.Add(line);
                    if (line.StartsWith("running: "))
                        break;
                }
                p.WaitForExit();
            }
            return output;
        }

        static void StopAll()
        {
            using (var p = Process.Start(new ProcessStartInfo(Path.Combine(Dir, "AQi.exe"), "-StopAll") { UseShellExecute = false, RedirectStandardOutput = true }))
                p.WaitForExit();
            // The pause gives the stopped processes time to finish before the next run starts or
            // the log is read.
            Thread.Sleep(300);
        }

        // AQi-stand-in.log without the process ids.
        static string[] AQiLog()
        {
            Thread.Sleep(300);
            // Each log line is "<id>: <text>". Cutting two characters past the first colon drops
            // the id and the ": ". For example, "4711: stopped" becomes "stopped", and "4711:
            // started with:" becomes "started with:".
            return File.ReadAllLines(Log).Select(l => l.Substring(l.IndexOf(':') + 2)).ToArray();
        }

        [Fact]
        public void StartsABackgroundAQiWhenNoneRuns()
        {
            List<string> output = Run("start");
            Assert.Equal(new[] { "started with: -StartAsBackGroundProcess" }, AQiLog());
            Assert.NotEqual("running: none", output.Last());
            StopAll();
        }

        [Fact]
        public void RestartsTheBackgroundAQiWhenAQiSaysItExits()
        {
            List<string> output = Run("exiting");
            // The expected order is the first background start, the driver's own -StopAll call,
            // AQi's stop, and then the starter's restart after it gets the exit message.
            Assert.Equal(new[] { "started with: -StartAsBackGroundProcess", "started with: -StopAll", "stopped", "started with: -StartAsBackGroundProcess" }, AQiLog());
            Assert.NotEqual("running: none", output.Last());
            StopAll();
        }

        [Fact]
        public void StartAQiFromTheTrayStartsItWithNoArguments()
        {
            Run("startAQiMenuItem");
            // Starting AQi from the menu adds a second entry with no arguments, so that entry ends
            // right at the colon.
            Assert.Equal(new[] { "started with: -StartAsBackGroundProcess", "started with:" }, AQiLog());
            StopAll();
        }

        [Fact]
        public void PreferencesOkWritesTheCommandLineAndCancelLeavesIt()
        {
            // The file keeps the scheme as -CustomColor "<path>" in front of the rest of the
            // command line. The dialog shows the two parts separately, as the first two printed
            // lines confirm.
            File.WriteAllText(Setting, "-CustomColor \"/schemes/dark blue.xml\" -Maximize -Monitor 2\n");
            List<string> output = Run("preferenceMenuItem", "buttonCancel", "/x.xml", "-x");
            Assert.Equal(new[] { "scheme: /schemes/dark blue.xml", "command line: -Maximize -Monitor 2" }, output.Take(2));
            // After Cancel the file is unchanged byte for byte, trailing newline included.
            Assert.Equal("-CustomColor \"/schemes/dark blue.xml\" -Maximize -Monitor 2\n", File.ReadAllText(Setting));

            Run("preferenceMenuItem", "buttonOk", "/schemes/light.xml", "-Monitor 1");
            // After OK only the text is compared. TrimEnd ignores whatever line ending the starter
            // writes.
            Assert.Equal("-CustomColor \"/schemes/light.xml\" -Monitor 1", File.ReadAllText(Setting).TrimEnd());
            StopAll();
        }

        [Fact]
        public void PreferencesWithNothingLeftDeletesTheSettingFile()
        {
            File.WriteAllText(Setting, "-Maximize\n");
            // Passes an empty scheme and an empty command line.
            Run("preferenceMenuItem", "buttonOk", "", "");
            Assert.False(File.Exists(Setting));
            StopAll();
        }

        [Fact]
        public void QuitStopsTheBackgroundAQi()
        {
            List<string> output = Run("exitMenuItem");
            Assert.Equal(new[] { "started with: -StartAsBackGroundProcess", "started with: -StopAll", "stopped" }, AQiLog());
            Assert.Equal("running: none", output.Last());
        }
    }
}
