/*
 * Keeps a background AQi.exe process running from a hidden, zero-size form that shows only as a
 * notification-area icon. The constructor tags its own window, builds the tray menu, applies
 * logging settings and starts AQi.exe with "-StartAsBackGroundProcess" if no matching AQi process
 * is found. WndProc repeats that check-and-start whenever AQi posts WM_AQI_EXITING, unless the
 * user has chosen Quit. A process counts as running AQi when its main window carries the
 * "AquariusWorkstationIntuitionEdition" property, or when it has no main window and runs AQi.exe
 * from this directory. The Preferences item edits the command-line setting file through
 * PreferenceDialog.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;

using DrasaBex.Aquarius.Library.Languages;
using DrasaBex.Aquarius.Library.Logging;
using DrasaBex.Aquarius.Library.Configuration;

namespace DrasaBex.Aquarius.AquariusQuickStarter
{
    public class AQiQuickStarter : Form
    {
        private NotifyIcon quickStartNotifyIcon;
        private ContextMenu contextMenu;
        private MenuItem startAQiMenuItem;
        private MenuItem exitMenuItem;
        private MenuItem preferenceMenuItem;
        /// <summary>
        /// Full path of AQi.exe next to this executable, joined with a "/" separator;
        /// FindRunningInstance compares module paths to it with exact, case-sensitive string
        /// equality.
        /// </summary>
        private string AQI_EXE_PATH;
        /// <summary>
        /// Set once Quit is chosen, so exit messages arriving afterwards no longer trigger a
        /// restart.
        /// </summary>
        private bool isExiting;
        //this must match with the AQi message
        private const int WM_AQI_EXITING = 0x0400 + 0x11;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Used by the constructor to tag this form's window with "AquariusQuickStarter" = 1.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        internal static extern int SetProp(IntPtr hwnd, string lpString, int hData);

        /// <summary>
        /// Returns 0 when the named property is absent or the handle is invalid, which callers
        /// treat as "not the AQi workstation window".
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int GetProp(IntPtr hwnd, string lpString);

        /// <summary>
        /// Enumerates all top-level windows for the first visible, unowned, tagged window of the
        /// process; returns IntPtr.Zero when none matches.
        /// </summary>
        public IntPtr GetMainWindowHandle(int processId)
        {
            MainWindowFinder finder = new MainWindowFinder();
            return finder.FindMainWindow(processId);
        }

        /// <summary>
        /// When this process and the given one run different executables (case-insensitive path
        /// compare), MainWindowHandle is returned untouched; otherwise the property check and
        /// enumeration fallback apply. A MainModule failure propagates to FindRunningInstance's
        /// catch.
        /// </summary>
        public IntPtr GetMainWindowHandle(Process process)
        {
            Process currentProcess = Process.GetCurrentProcess();
            if (!string.Equals(process.MainModule.FileName, currentProcess.MainModule.FileName, StringComparison.InvariantCultureIgnoreCase))
            {
                //different module file name - looking up the window by process id may return 0 due to 64bit/32bit confusion
                return process.MainWindowHandle;
            }

            //see if it is AqMainApp or AqDefaultApp by checking a special window property set by AqMainApp
            if (GetProp(process.MainWindowHandle, "AquariusWorkstationIntuitionEdition") != 0)
            {
                //if AqMainApp's handle is valid, return it
                return process.MainWindowHandle;
            }

            //AqMainApp.exe window handle may sometimes be invalid, find a AqMainApp window handle given pid.
            return GetMainWindowHandle(process.Id);
        }

        /// <summary>
        /// Per-search state lives in instance fields shared between FindMainWindow and the
        /// callback, so each instance should run one search at a time.
        /// </summary>
        public class MainWindowFinder
        {
            private IntPtr bestHandle;
            private int processId;

            public IntPtr FindMainWindow(int processId)
            {
                // Reset so a search with no match returns IntPtr.Zero rather than a handle from an
                // earlier call.
                bestHandle = IntPtr.Zero;
                this.processId = processId;

                EnumThreadWindowsCallback callback = new EnumThreadWindowsCallback(EnumWindowsCallback);
                EnumWindows(callback, IntPtr.Zero);
                // Keeps the delegate reachable until EnumWindows returns; if it were collected
                // mid-enumeration, native code would call into freed memory.
                GC.KeepAlive(callback);

                return bestHandle;
            }

            [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
            private static extern bool EnumWindows(EnumThreadWindowsCallback callback,
               IntPtr extraData);

            private delegate bool EnumThreadWindowsCallback(IntPtr hWnd,
               IntPtr lParam);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            private static extern IntPtr GetWindow(HandleRef hWnd, int uCmd);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            private static extern bool IsWindowVisible(HandleRef hWnd);

            [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
            private static extern int GetWindowThreadProcessId(HandleRef handle, out int processId);

            [DllImport("user32", CharSet = CharSet.Auto)]
            private static extern int GetProp(IntPtr hwnd, string lpString);

            private bool IsMainWindow(IntPtr handle)
            {
                // True only for a window with no owner (GW_OWNER = 4 yields zero) that is visible;
                // an owned dialog or hidden window returns false.
                return !(GetWindow(new HandleRef(this, handle),
                   /*GW_OWNER*/ 4) != IntPtr.Zero || !IsWindowVisible
                             (new HandleRef(this, handle)));
            }

            /// <summary>
            /// Returning true continues enumeration and false stops it, so the first qualifying
            /// window wins.
            /// </summary>
            private bool EnumWindowsCallback(IntPtr handle, IntPtr extraParameter)
            {
                int applicationProcessId;
                GetWindowThreadProcessId(new HandleRef(this, handle), out applicationProcessId);
                if (applicationProcessId != processId || !IsMainWindow(handle))
                {
                    return true; /* not teh window we're looking for, keep looking */
                }
                if (GetProp(handle, "AquariusWorkstationIntuitionEdition") == 0)
                { /* not Intuition of Aquarius Workstation window, keep looking */
                    //wrong Aq* window or invalid window handle
                    return true;
                }
                bestHandle = handle;
                return false; /* found the window!! Stop looking */

            }
        }



        /// <summary>
        /// InitializeComponent must run first; reading Handle then creates the window so SetProp
        /// has a real handle to tag.
        /// </summary>
        public AQiQuickStarter()
        {
            isExiting             = false;
            InitializeComponent();
            SetProp(Handle, "AquariusQuickStarter", 1);

            quickStartNotifyIcon = new NotifyIcon();
            quickStartNotifyIcon.Visible = true;
            quickStartNotifyIcon.Icon = Icon;
            quickStartNotifyIcon.Text = TextFinder.FindText("IDT_AQiQuickStarter");
            quickStartNotifyIcon.DoubleClick += new EventHandler(quickStartNotifyIcon_DoubleClick);

            startAQiMenuItem = new MenuItem(TextFinder.FindText("IDT_StartAQi"));
            startAQiMenuItem.Click += new EventHandler(this.startAQiMenuItem_Click);

            exitMenuItem = new MenuItem(TextFinder.FindText("IDT_Quit"));
            exitMenuItem.Click += new EventHandler(exitMenuItem_Click);

            preferenceMenuItem = new MenuItem(TextFinder.FindText("IDT_Preferences"));
            preferenceMenuItem.Click += new EventHandler(preferenceMenuItem_Click);

            contextMenu = new ContextMenu(new MenuItem[] { startAQiMenuItem, preferenceMenuItem, exitMenuItem });
            quickStartNotifyIcon.ContextMenu = contextMenu;

            Hide();

            // Applied before CheckAndStartAQi so its log calls already use the configured
            // settings.
            AQiLogger.UpdtateLoggingSetting(
                ApplicationConfigSettings.EnableAQiLog,
                ApplicationConfigSettings.AQiLogLevel,
                ApplicationConfigSettings.MaxAQiLogFileSizeMB,
                ApplicationConfigSettings.AQiLogFilter,
                ApplicationConfigSettings.ImmediateFlushLog);

            AQI_EXE_PATH = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "/AQi.exe";

            // false because this is the startup check, not a response to AQi's exit message, so
            // the "Received Exit Message" line is not logged.
            CheckAndStartAQi(false);
        }

        //receive exit message from AQi
        protected override void WndProc(ref Message m)
        {

            // base.WndProc still runs for every message, including this one.
            if (((m.Msg == WM_AQI_EXITING)) && (!isExiting))
            {
                CheckAndStartAQi(true);
            }

            base.WndProc(ref m);

        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            // Set first so an exit message from AQi during shutdown cannot start a new instance.
            isExiting = true;
            quickStartNotifyIcon.Visible = false;

            Process process = FindRunningInstance();
            if ((process != null) && 
                 (!process.HasExited) &&
                 (this.GetMainWindowHandle(process)==IntPtr.Zero))
            {
                // Only when a live instance exists but no window handle is found for it, e.g. a
                // console instance, is AQi.exe asked to stop all instances.
                Process.Start(AQI_EXE_PATH, "-StopAll");
            }

            Application.Exit();
        }

        private void startAQiMenuItem_Click(object sender, EventArgs e)
        {
            // Starts AQi.exe with no arguments every time; no check for an existing instance is
            // made here.
            StartAQi();
        }

        private void preferenceMenuItem_Click(object sender, EventArgs e)
        {
            using (PreferenceDialog preferenceDialog = new PreferenceDialog())
            {
                // File.Exists returns false for a null or empty name, so the dialog then opens
                // with blank fields.
                string cmdlineSettingFileName = ApplicationConfigSettings.CommandLineSettingFile;
                if (System.IO.File.Exists(cmdlineSettingFileName))
                {
                    // The setting file is parsed as a command line; CUSTOMCOLOR goes to the colour
                    // box and every remaining argument goes back out as text for the second box.
                    DrasaBex.Aquarius.Core.CommandLine.CommandLine commandLine = DrasaBex.Aquarius.Core.CommandLine.CommandLine.GetInstance(new string[] { "-txt", ApplicationConfigSettings.CommandLineSettingFile });

                    if (commandLine.ContainsKey("CUSTOMCOLOR"))
                    {
                        preferenceDialog.DefaultColorScheme = commandLine.GetParameter("CUSTOMCOLOR");
                    }
                    commandLine.RemoveArg("CUSTOMCOLOR");

                    preferenceDialog.DefaultOtherCommandLine = commandLine.GetCommandLine();
                }

                preferenceDialog.StartPosition = DrasaBex.Aquarius.Library.Controls.Form.StartPositionOfForm.CenterOnScreen;

                // Cancel, or closing the dialog, leaves the setting file untouched.
                if (preferenceDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                if (string.IsNullOrEmpty(cmdlineSettingFileName))
                {
                    return; //no writing of cmd line setting when cmdlineSettingFileName is not specified
                }

                System.IO.StreamWriter commandLineSettingFile = null;
                try
                {
                    // false truncates any existing file; if creation throws, the error is logged,
                    // a message box is shown and the method returns below.
                    commandLineSettingFile = new System.IO.StreamWriter(cmdlineSettingFileName, false);
                }
                catch (System.Exception ex)
                {
                    AQiLogger.Log(System.Reflection.MethodInfo.GetCurrentMethod(), "AQiQuickStarter: Exception while creating the AQi.cmd.setting file: " + ex.Message);
                    MessageBox.Show("Error while saving preference");
                }

                if (commandLineSettingFile == null)
                {
                    return;
                }

                string colorScheme = preferenceDialog.DefaultColorScheme;
                string otherCommandLine = preferenceDialog.DefaultOtherCommandLine;

                if (!string.IsNullOrEmpty(colorScheme))
                {
                    // Example: scheme C:\AQi\ColorScheme\dark.xml and other text "-a" give the
                    // line -CustomColor "C:\AQi\ColorScheme\dark.xml" -a.
                    otherCommandLine = "-CustomColor \"" + colorScheme + "\" " + otherCommandLine;
                }

                commandLineSettingFile.WriteLine(otherCommandLine);

                commandLineSettingFile.Close();
                // The line can only be empty when both boxes are empty; the file is then written
                // and immediately deleted, and a failed delete is logged only.
                if (string.IsNullOrEmpty(otherCommandLine))
                {
                    try
                    {
                        System.IO.File.Delete(cmdlineSettingFileName);
                    }
                    catch (System.Exception ex)
                    {
                        AQiLogger.Log(System.Reflection.MethodInfo.GetCurrentMethod(), "AQiQuickStarter: Exception while deleting the AQi.cmd.setting file: " + ex.Message);
                    }
                }
            }
        }

        private void quickStartNotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            StartAQi();
        }

        /// <summary>
        /// Up to five checks one second apart: as soon as no instance exists or the found one has
        /// exited, a background instance is started and the loop ends. If an instance is still
        /// running after all five checks, nothing is started. The sleeps run on the UI thread,
        /// blocking message handling for up to about 5 seconds.
        /// </summary>
        private void CheckAndStartAQi(bool receivedMessageFromAQi)
        {
            if (receivedMessageFromAQi)
            {
                AQiLogger.Log(System.Reflection.MethodInfo.GetCurrentMethod(), "AQiQuickStarter: Received Exit Message from AQi.");
            }
            for (int i = 0; i < 5; i++)
            {
                Process process = FindRunningInstance();
                if ((process == null) || (process.HasExited))
                {
                    AQiLogger.Log(System.Reflection.MethodInfo.GetCurrentMethod(), "AQiQuickStarter: Starting new background AQi process.");
                    process = new Process();
                    process.StartInfo.FileName = AQI_EXE_PATH;
                    process.StartInfo.Arguments = "-StartAsBackGroundProcess";
                    process.Start();
                    break;
                }
                else
                {
                    // Check every second the AQi application is running.
                    Thread.Sleep(1000);
                }
            }

            return;
        }

        private void StartAQi()
        {
            Process process      = new Process();
            process.StartInfo.FileName = AQI_EXE_PATH;
            process.Start();
        }

        /// <summary>
        /// Scans every process named "AQi"; the last match in enumeration order is returned. An
        /// exception while inspecting any process resets the result to null, dropping an earlier
        /// match unless a later process matches again.
        /// </summary>
        public Process FindRunningInstance()
        {
            Process ans = null;
            foreach (Process process in Process.GetProcessesByName("AQi"))
            {
                try
                {

                    IntPtr workstationWindowHandle = GetMainWindowHandle(process);
                    if (GetProp(workstationWindowHandle, "AquariusWorkstationIntuitionEdition") != 0)
                    {
                        //AQi Workstation is running
                        ans = process;
                    }
                    else if ((workstationWindowHandle == IntPtr.Zero)&& (process.MainModule.FileName == AQI_EXE_PATH))
                    {
                        //console may be running without a main window handle, just make sure it points to AQi.exe
                        ans = process;
                    }
                }
                catch
                {
                    ans = null;
                }
            }
            return ans;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed, and only on explicit disposal.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AQiQuickStarter));
            this.SuspendLayout();
            //
            // AQiQuickStarter
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.ControlBox = false;
            this.Enabled = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AQiQuickStarter";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
