/*
 * Tests the auxiliary file window against a server process started from the stubs build, serving a
 * data folder the class fixture creates. Run invokes the program's entry point on this thread and
 * polls the open forms with a WinForms timer. When the window shows, Run performs the test's
 * action and closes the window. A thread-pool watchdog posts Application.Exit after 20 seconds.
 * CopyData pushes messages straight into the window's WndProc through reflection, and Rows and the
 * label read back what the window then shows.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DrasaBex.Aquarius.Library.Controls;
using Xunit;

namespace AuxFileProcess.Tests
{
    // The render/database server stand-in on 127.0.0.1:1200, serving a data folder made here: one
    // user and the auxiliary files of three series (the third has none). The port is the
    // client's own, so a server another run holds is waited for.
    public sealed class ServerFixture : IDisposable
    {
        /// <summary>
        /// A random temporary folder, so repeated runs never share data.
        /// </summary>
        public readonly string Data = Path.Combine(Path.GetTempPath(), "afp" + Path.GetRandomFileName());
        readonly Process server;

        public ServerFixture()
        {
            // One tab-separated user whose name, password and group match what Args passes.
            Write("users.tsv", "viewer\tsecret\tradiology\n");
            // The file sizes are 3, 6 and 8 bytes ("abc", "a\tb\tc\n", "<scene/>"), the sizes the
            // listing test expects.
            Write("aux/1.2.3.1/report.txt", "abc");
            Write("aux/1.2.3.1/findings.tsv", "a\tb\tc\n");
            Write("aux/1.2.3.2/scene.xml", "<scene/>");
            // The third series folder exists but is empty, so it adds no rows.
            Directory.CreateDirectory(Path.Combine(Data, "aux/1.2.3.3"));
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/RenderServer/Server/bin/Debug/net48/RenderServer.exe"));
            // Retries every two seconds for up to three minutes. A start whose first line is not
            // the banner is waited out and tried again. After the deadline, the last process is
            // kept whatever it printed.
            for (DateTime end = DateTime.Now.AddMinutes(3); ; Thread.Sleep(2000))
            {
                server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --data \"" + Data + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                // The ?? "" covers a process that closes its output without printing anything.
                if ((server.StandardOutput.ReadLine() ?? "").StartsWith("Render server stand-in") || DateTime.Now > end)
                    break;
                server.WaitForExit();
            }
        }

        void Write(string name, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Data, name)));
            File.WriteAllText(Path.Combine(Data, name), text);
        }

        public void Dispose()
        {
            // The server is killed only while it still runs, because Process.Kill throws on a
            // process that has already exited.
            if (!server.HasExited)
                server.Kill();
        }
    }

    // Runs the program's Main in this process as the viewer starts it; act is done on its window
    // once it shows, and the window is then closed (with no act, the program must end itself).
    // Needs a display: xvfb-run -a dotnet test.
    public class AuxFileProcessTests : IClassFixture<ServerFixture>
    {
        static Form Run(string[] args, Action<Form> act)
        {
            Form shown = null;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "AuxFileProcess");
                // With no action, the timer keeps polling, so shown stays set for the caller while
                // the program closes itself.
                if (shown == null || act == null)
                    return;
                timer.Stop();
                act(shown);
                shown.Close();
            };
            timer.Start();
            // If the message loop is still running after 20 seconds, Exit is posted to the
            // window's thread. If no window ever showed, shown is null and nothing is posted.
            var watchdog = new System.Threading.Timer(_ => shown?.BeginInvoke(new Action(Application.Exit)), null, 20000, Timeout.Infinite);
            // Main takes a string[], so args is wrapped in an object array. The call blocks until
            // the program's message loop ends.
            typeof(global::AuxFileProcess.AuxFileProcess).Assembly.EntryPoint.Invoke(null, new object[] { args });
            watchdog.Dispose();
            timer.Dispose();
            return shown;
        }

        static string[] Args(int viewer, string address, params string[] look)
        {
            // The size comes as two arguments, "{Width=600," and "Height=250}", which together
            // with the place give bounds (100, 120, 600, 250). The values in look are appended
            // after these fixed eight.
            return new[] { viewer.ToString(), address, "viewer", "secret", "radiology", "{X=100,Y=120}", "{Width=600,", "Height=250}" }.Concat(look).ToArray();
        }

        // Delivers WM_COPYDATA with the UTF-16 text and id to the window, as the viewer sends it.
        static void CopyData(Form window, int id, string text)
        {
            IntPtr data = Marshal.StringToHGlobalUni(text);
            // cbData counts UTF-16 bytes including the terminating zero, so "ab" gives (2 + 1) · 2
            // = 6.
            var cds = new DrasaBex.Aquarius.ToolKit.IPC.IPC.COPYDATASTRUCT { dwData = (IntPtr)id, cbData = (text.Length + 1) * 2, lpData = data };
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
            Marshal.StructureToPtr(cds, lParam, false);
            Message m = Message.Create(window.Handle, 0x004A, IntPtr.Zero, lParam);
            // WndProc is called directly and synchronously, so the window has handled the message
            // before the caller reads the list. Both buffers are freed only after the call
            // returns.
            window.GetType().GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { m });
            Marshal.FreeHGlobal(lParam);
            Marshal.FreeHGlobal(data);
        }

        static string[][] Rows(Form window)
        {
            // Expects the list to be the only ListView among the children of the window's first
            // control.
            ListView list = window.Controls[0].Controls.OfType<ListView>().Single();
            // Keeps the first four columns of each row.
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(s => s.Text).ToArray()).ToArray();
        }

        [Fact]
        public void ListsTheAuxFilesTheServerHoldsForTheSelectedSeries()
        {
            string[][] rows = null;
            string resource = null;
            Run(Args(Process.GetCurrentProcess().Id, "127.0.0.1"), w =>
            {
                // The text is the resource name, a '+', and then the series uids separated by ';'.
                CopyData(w, 1005, "StudyResource+1.2.3.1;1.2.3.2;1.2.3.3");
                rows = Rows(w);
                resource = w.Controls[0].Controls.OfType<Label>().Single().Text;
            });
            Assert.Equal("StudyResource", resource);
            // Expected: series uid, file name, extension and size in bytes, with no rows for
            // 1.2.3.3.
            Assert.Equal(new[]
            {
                new[] { "1.2.3.1", "findings.tsv", "tsv", "6" },
                new[] { "1.2.3.1", "report.txt", "txt", "3" },
                new[] { "1.2.3.2", "scene.xml", "xml", "8" }
            }, rows);
        }

        [Fact]
        public void AMessageWithAnotherIdListsNothing()
        {
            string[][] rows = null;
            Run(Args(Process.GetCurrentProcess().Id, "127.0.0.1"), w =>
            {
                // The same kind of text, sent under id 1006 instead of 1005.
                CopyData(w, 1006, "StudyResource+1.2.3.1");
                rows = Rows(w);
            });
            Assert.Empty(rows);
        }

        [Fact]
        public void ExitsWhenTheViewerHasGone()
        {
            // A "sleep 2" process's id is passed as the viewer; it ends after about two seconds.
            using (Process viewer = Process.Start(new ProcessStartInfo("sleep", "2") { UseShellExecute = false }))
            {
                var clock = Stopwatch.StartNew();
                Form window = Run(Args(viewer.Id, "127.0.0.1"), null);
                Assert.NotNull(window);
                Assert.True(viewer.HasExited);
                // The window must end the program itself after the viewer exits: no sooner than 2
                // seconds and well before the 20-second watchdog.
                Assert.InRange(clock.Elapsed.TotalSeconds, 2, 15);
            }
        }

        [Fact]
        public void TakesPlaceSizeLanguageAndLookFromTheArguments()
        {
            // Writes the scheme file that the last argument, "night", names, under the current
            // directory.
            Directory.CreateDirectory("schemes");
            // The background colour is stored as the Color.ToArgb integer.
            File.WriteAllText("schemes/night.xml", "<ColorSetting><Forms><FormColorSetting><backGroundColor>" + Color.FromArgb(255, 20, 30, 40).ToArgb() + "</backGroundColor></FormColorSetting></Forms></ColorSetting>");
            Rectangle bounds = Rectangle.Empty;
            Color back = Color.Empty;
            string language = null;
            // Uses an empty server address, followed by the language, "true", "1" and the scheme
            // name.
            Run(Args(Process.GetCurrentProcess().Id, "", "de-DE", "true", "1", "night"), w =>
            {
                bounds = w.Bounds;
                back = w.BackColor;
                language = CultureInfo.CurrentUICulture.Name;
            });
            Assert.Equal(new Rectangle(100, 120, 600, 250), bounds);
            Assert.Equal(Color.FromArgb(20, 30, 40).ToArgb(), back.ToArgb());
            Assert.Equal("de-DE", language);
            // The "true" argument is expected to show up as the static FlatStyleButton setting.
            Assert.True(CommonControlSetting.FlatStyleButton);
        }
    }
}
