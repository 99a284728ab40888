using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrasaBex.Aquarius.AquariusQuickStarter;

namespace AquariusQuickStarter.Tests
{
    // Runs the quick starter's Program.Main in this process, whose folder holds the program and
    // the AQi stand-in, and does what the user or AQi would once the starter is up: the menu item
    // named by the first argument is clicked, or AQi exits and posts its exit message ("exiting"), or
    // nothing is done ("start"). It prints what the starter finds running, then quits the starter
    // unless the menu item was Quit itself.
    static class Driver
    {
        [STAThread]
        static void Main(string[] args)
        {
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                AQiQuickStarter starter = Application.OpenForms.OfType<AQiQuickStarter>().FirstOrDefault();
                if (starter == null)
                    return;
                timer.Stop();
                if (args[0] == "exiting")
                {
                    // AQi exits, then posts its message to the starter's window.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("./AQi.exe", "-StopAll") { UseShellExecute = false }).WaitForExit();
                    System.Threading.Thread.Sleep(300);
                    Message m = Message.Create(starter.Handle, 0x0400 + 0x11, IntPtr.Zero, IntPtr.Zero);
                    typeof(AQiQuickStarter).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(starter, new object[] { m });
                }
                else if (args[0] != "start")
                {
                    Preferences(args.Skip(1).ToArray());
                    ((MenuItem)typeof(AQiQuickStarter).GetField(args[0], BindingFlags.NonPublic | BindingFlags.Instance).GetValue(starter)).PerformClick();
                }
                Console.WriteLine("running: " + (starter.FindRunningInstance()?.Id.ToString() ?? "none"));
                if (args[0] != "exitMenuItem")
                    Application.Exit();
            };
            timer.Start();
            typeof(AQiQuickStarter).Assembly.EntryPoint.Invoke(null, null);
        }

        // Arguments: the button to click, then the colour scheme and command line to type; the
        // dialog's fields as opened are printed.
        static void Preferences(string[] args)
        {
            if (args.Length == 0)
                return;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                PreferenceDialog dialog = Application.OpenForms.OfType<PreferenceDialog>().FirstOrDefault();
                if (dialog == null || !dialog.Visible)
                    return;
                timer.Stop();
                Console.WriteLine("scheme: " + dialog.DefaultColorScheme);
                Console.WriteLine("command line: " + dialog.DefaultOtherCommandLine);
                dialog.DefaultColorScheme = args[1];
                dialog.DefaultOtherCommandLine = args[2];
                ((Button)typeof(PreferenceDialog).GetField(args[0], BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
            };
            timer.Start();
        }
    }
}
