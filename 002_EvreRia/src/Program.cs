using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

namespace EvreRia
{
    static class Program
    {
        [DllImport("USER32.DLL", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Brings the top-level window with exactly this title to the front. Does nothing when no
        /// window matches.
        /// </summary>
        public static void bringToFront(string title)
        {
            // Get a handle to the window with the given title.
            IntPtr wizardHandle = FindWindow(null, title);

            // Verify that the window exists.
            if (wizardHandle == IntPtr.Zero)
            {
                return;
            }
            // Make it the foreground window.
            SetForegroundWindow(wizardHandle);
        }
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Initial the mutext object, the Running property is false
            bool aRunning;
            // The mutex is created already owned and is held until Main ends.
            Mutex aMuten = new Mutex(true, "AqConderence", out aRunning);

            // Foce close other EvreRia instnace.
            Process aCurrProc = Process.GetCurrentProcess();
            // Every other process with the same name is killed, so the newest start wins. The
            // first Kill that fails ends the loop and leaves the remaining processes running.
            Process[] aRunningProcs = Process.GetProcessesByName(aCurrProc.ProcessName);
            try
            {
                foreach (var process in aRunningProcs)
                {
                    // Skip the currently running process.
                    if (process.Id != aCurrProc.Id)
                    {
                        AqLog.Log("A running instance of EvreRia is killed.");
                        process.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                AqLog.Log(ex.Message.ToString());
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new EvreRiaCenter());

            // Keeps the mutex reachable until Run returns, so it is not collected and released
            // while the form is open.
            GC.KeepAlive(aMuten);

        }
    }
}
