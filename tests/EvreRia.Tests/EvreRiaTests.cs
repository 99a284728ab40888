/*
 * Runs EvreRia end to end. Each test gets a random temp folder, its own Xvfb display, and a
 * MeetingServer and AqNetServer on loopback ports. It also gets a copy of the program whose config
 * points at those servers, and g2mstart.exe is registered before the test starts. Tests pass
 * command-line options to EvreRia and then watch g2mstart.log, the program log, the X clipboard
 * (read with xclip) and the servers' state. Dispose ends every process launched through Start,
 * stops both servers and the display, and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using AQNET;
using MeetingService;
using Xunit;

// Every EvreRia start ends the other EvreRia processes (job 2.6), so these tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvreRia.Tests
{
    // Runs EvreRia.exe under Mono as a user would, from a folder of its own whose .config points the service
    // addresses at the stand-ins, with the registry kept in that folder, on an X display of its own; windows
    // are driven with xdotool.
    public sealed class EvreRiaTests : IDisposable
    {
        /// <summary>
        /// Folder of the test assembly, holding EvreRia.exe, its launcher, its config and
        /// g2mstart.exe.
        /// </summary>
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        readonly string root = Path.Combine(Path.GetTempPath(), "evreria" + Path.GetRandomFileName());
        /// <summary>
        /// Accounts are "user:password". The second holds '+' and '&amp;' for the query-character
        /// test.
        /// </summary>
        readonly MeetingServer meetings = new MeetingServer(FreePort(), new[] { "alice:secret", "carol:p+ss&word" });
        readonly AqNetServer aqnet;
        readonly int aqnetPort = FreePort();
        readonly List<Process> started = new List<Process>();
        /// <summary>
        /// Static so the static Tool can pass it on. It is set anew by each test's constructor.
        /// </summary>
        static string display;      // the tests run one at a time
        readonly Process xvfb;

        public EvreRiaTests()
        {
            // Started first, since every Start and Tool call passes this display on.
            xvfb = StartDisplay(out display);
            // Login bob@corp with password pw maps to the meeting account alice/secret and the
            // subject "Case review", which the AQNET tests expect back.
            aqnet = new AqNetServer(aqnetPort, new[] { "bob@corp:pw:alice:secret:Case review" });
            string app = Path.Combine(root, "app");
            Directory.CreateDirectory(app);
            // Only the System.*.dll files, the exe and the launcher are copied. The exe's config
            // is written separately below.
            foreach (string file in Directory.GetFiles(Bin, "System.*.dll").Concat(new[] { "EvreRia.exe", "EvreRia" }.Select(f => Path.Combine(Bin, f))))
                File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
            string config = File.ReadAllText(Path.Combine(Bin, "EvreRia.exe.config"));
            config = Regex.Replace(config, "(key=\"MeetingServiceUrl\" value=)\"[^\"]*\"", "$1\"http://127.0.0.1:" + meetings.Port + "\"");
            // The URL keeps a {0} where the host goes. The AQNET tests give host and port through
            // -AqServer.
            config = Regex.Replace(config, "(key=\"AQNetWebServiceUrl\" value=)\"[^\"]*\"", "$1\"http://{0}/WebService/AQNetWebService.asmx\"");
            File.WriteAllText(Path.Combine(app, "EvreRia.exe.config"), config);
            // Awaited before any test starts EvreRia. It also lands in started, so Dispose ends
            // it.
            Start(Path.Combine(Bin, "g2mstart.exe"), "--register").WaitForExit();
        }

        public void Dispose()
        {
            // Also ends EvreRia runs a test left behind after a failed assertion.
            foreach (var process in started) End(process);
            meetings.Dispose();
            aqnet.Dispose();
            xvfb.Kill();
            Directory.Delete(root, true);
        }

        // -noreset: a server that resets whenever its last client leaves refuses a connection now and then meanwhile.
        static Process StartDisplay(out string name)
        {
            // -displayfd 1 makes Xvfb choose a free display number and write it to standard
            // output. A first line of "5", for example, becomes ":5".
            var psi = new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1024x768x24 -nolisten tcp -noreset")
            { UseShellExecute = false, RedirectStandardOutput = true };
            var server = Process.Start(psi);
            name = ":" + server.StandardOutput.ReadLine();
            return server;
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a port. The listener stops at once so a server can bind
            // that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        Process Start(string exe, string args, string runtime = "mono")
        {
            var psi = new ProcessStartInfo(runtime, "\"" + exe + "\" " + args)
            {
                UseShellExecute = false, WorkingDirectory = root,
                RedirectStandardOutput = true, RedirectStandardError = true
            };
            // HOME and the Mono registry path both point inside root, so nothing is left outside
            // the test folder.
            psi.EnvironmentVariables["HOME"] = Path.Combine(root, "home");
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "reg");
            psi.EnvironmentVariables["DISPLAY"] = display;
            var process = Process.Start(psi);
            started.Add(process);
            // Empty handlers with asynchronous reads keep draining both pipes, so a chatty process
            // is not blocked on a full pipe.
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        // Started as the README starts it: the Mono runtime under the program's name, so that the program finds its
        // other instances by name.
        Process EvreRia(string args) { return Start(Path.Combine(root, "app", "EvreRia.exe"), args, Path.Combine(root, "app", "EvreRia")); }

        static string Tool(string name, string args)
        {
            var psi = new ProcessStartInfo(name, args) { UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables["DISPLAY"] = display;
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Trim();
            }
        }

        // Clicks a control, found by its text among the windows Mono gives each control.
        static void Click(string text, int x = 5, int y = 5)
        {
            // The timeout caps xdotool's --sync wait at 20 seconds. The ^ and $ anchors admit only
            // the exact text, and the first window found is used.
            string window = Tool("timeout", "20 xdotool search --sync --onlyvisible --name \"^" + text + "$\"").Split('\n')[0];
            Tool("xdotool", "mousemove --window " + window + " " + x + " " + y + " click 1");
        }

        static void WaitFor(Func<bool> condition)
        {
            // Polls every 100 ms, up to 600 times (about a minute), then asserts once more so a
            // condition that never holds fails.
            for (int i = 0; i < 600 && !condition(); i++) Thread.Sleep(100);
            Assert.True(condition());
        }

        /// <summary>
        /// On Linux the backslashes are not separators, so this is a file in root literally named
        /// c:\tmp\EvreRia.log. Both properties give "" until their file exists.
        /// </summary>
        string Log { get { string f = Path.Combine(root, @"c:\tmp\EvreRia.log"); return File.Exists(f) ? File.ReadAllText(f) : ""; } }
        string Joins { get { string f = Path.Combine(root, "g2mstart.log"); return File.Exists(f) ? File.ReadAllText(f) : ""; } }

        static void End(Process process)
        {
            // Waits even after a kill, so the process has fully exited before the folder is
            // deleted.
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }

        [Fact]
        public void QuietCreatePutsInvitationOnClipboardAndJoinsIt()
        {
            var run = EvreRia("-Quiet -KeepAliveOnSuccess -gl alice -gp secret -Subject \"Case review\"");
            WaitFor(() => Joins.Length > 0);
            // Single also checks that exactly one meeting was created.
            long id = meetings.MeetingIds.Single();
            string clipboard = Tool("xclip", "-o -selection clipboard");
            End(run);
            Assert.Contains("Welcome to join Case review with Meeting ID: " + id, clipboard);
            // For id 123456789, inserting at 6 first leaves index 3 unchanged, giving
            // "123-456-789".
            Assert.Contains("access code " + id.ToString().Insert(6, "-").Insert(3, "-"), clipboard);
            Assert.Contains("\"/Action Join\" \"/MeetingID " + id + "\"", Joins);
        }

        [Fact]
        public void PasswordWithQueryCharactersLogsIn()
        {
            var run = EvreRia("-Quiet -KeepAliveOnSuccess -gl carol -gp \"p+ss&word\" -Subject Review");
            WaitFor(() => Joins.Length > 0);
            End(run);
            Assert.Contains("/MeetingID " + meetings.MeetingIds.Single(), Joins);
        }

        [Fact]
        public void JoinStartsTheMeetingClientWithoutDashes()
        {
            // The dashed id must reach g2mstart as digits only after the program exits by itself.
            var run = EvreRia("-Join 123-456-789");
            Assert.True(run.WaitForExit(60000));
            WaitFor(() => Joins.Length > 0);
            Assert.Contains("\"/Action Join\" \"/MeetingID 123456789\"", Joins);
        }

        [Fact]
        public void JoinWithTooShortIdOnlyOpensTheJoinPanel()
        {
            // Five digits: the join panel must appear and no join be logged.
            var run = EvreRia("-Join 12345");
            Tool("timeout", "20 xdotool search --sync --onlyvisible --name \"^Join a Conference$\"");
            End(run);
            Assert.Equal("", Joins);
        }

        [Fact]
        public void AccountFetchedFromAqnetCreatesTheMeetingAndReleasesTheToken()
        {
            var run = EvreRia("-Quiet -KeepAliveOnSuccess -l bob@corp -p pw -AqServer 127.0.0.1:" + aqnetPort);
            WaitFor(() => Joins.Length > 0);
            string clipboard = Tool("xclip", "-o -selection clipboard");
            End(run);
            Assert.Contains("Welcome to join Case review with Meeting ID: " + meetings.MeetingIds.Single(), clipboard);
            // Every token taken from AQNET has been released again.
            Assert.Equal(0, aqnet.OpenTokens);
        }

        [Fact]
        public void RefusedAqnetAccountIsReported()
        {
            var run = EvreRia("-Quiet -l bob@corp -p wrong -AqServer 127.0.0.1:" + aqnetPort);
            WaitFor(() => Log.Contains("The passed in AQNET user account is invalid"));
            End(run);
            // A refused account must not lead to any meeting.
            Assert.Empty(meetings.MeetingIds);
        }

        [Fact]
        public void SaveToAqnetStoresTheAccountThenReleasesTheToken()
        {
            var run = EvreRia("-l bob@corp -p pw -AqServer 127.0.0.1:" + aqnetPort + " -Subject \"Tumour board\"");
            // Mono shows the window, started minimized, while Load still asks AQNET for the account; the box is
            // disabled till then, and a click on it is lost.
            WaitFor(() => aqnet.OpenTokens == 1);
            Thread.Sleep(1000);
            Click("Save to AQNET");
            // xwininfo lists the top-most window first: the account fields stand above the group box.
            string tree = Tool("xwininfo", "-root -tree");
            // IndexOf gives -1 when UserName is missing, which falls below the range.
            Assert.InRange(tree.IndexOf("\"UserName\""), 0, tree.IndexOf("\"Create a Conference\""));
            Click("Start");
            Assert.True(run.WaitForExit(60000));
            // The account is stored as meeting login, password and subject.
            Assert.Equal(new[] { "alice", "secret", "Tumour board" }, aqnet.AccountOf("bob@corp"));
            Assert.Equal(0, aqnet.OpenTokens);
            WaitFor(() => Joins.Length > 0);
            Assert.Contains("/MeetingID " + meetings.MeetingIds.Single(), Joins);
        }

        [Fact]
        public void DebugListsTheMeetingsAndDeletesTheSelectedOne()
        {
            var run = EvreRia("-Debug -gl alice -gp secret -Subject Review");
            // The buttons lie under the meeting tree but for their top edge.
            Click("Get Conferences", 20, 1);
            WaitFor(() => meetings.MeetingIds.Length == 1);
            // After the first click has made a meeting, this click lists it so Delete Conference
            // can remove it.
            Click("Get Conferences", 20, 1);
            Click("Delete Conference", 20, 1);
            WaitFor(() => meetings.MeetingIds.Length == 0);
            End(run);
        }

        [Fact]
        public void StartingAgainEndsTheRunningInstance()
        {
            var first = EvreRia("-Join 12345");
            // The first instance must be up and logging before the second starts.
            WaitFor(() => Log.Contains("EvreRia started"));
            var second = EvreRia("-Join 12345");
            Assert.True(first.WaitForExit(60000));
            WaitFor(() => Log.Contains("A running instance of EvreRia is killed."));
            // The second instance survives; only the older one is ended.
            Assert.False(second.HasExited);
            End(second);
        }
    }
}
