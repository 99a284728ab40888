using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using DrasaBex.Aquarius.Library.Common;

namespace DrasaBex.Aquarius.AquariusQuickStarter
{
    static class Program
    {
        static private System.Threading.Mutex mutexToBlockDualLaunch = null;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread()]
        static private void Main()
        {
            // *-- The application must not be allowed to be launched twice.
            // *-- Use a Mutex to block second launch.
            CultureController.SetInvaliantCulture();

            // The mutex is named after the assembly, so a second copy started by the same user in
            // the same session sees it as owned.
            mutexToBlockDualLaunch = new System.Threading.Mutex(false, Assembly.GetExecutingAssembly().GetName().Name);

            // A zero timeout means the check does not wait. A second copy exits at once, before
            // creating any UI.
            if (!mutexToBlockDualLaunch.WaitOne(0, false))
            {
                Application.Exit();
                return;
            }

            // Sets the working directory to the application folder, so relative paths resolve
            // there even when started from elsewhere.
            System.IO.Directory.SetCurrentDirectory(System.AppDomain.CurrentDomain.BaseDirectory);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new AQiQuickStarter());

            //-- Release the mutex that prevents dual launch
            if(mutexToBlockDualLaunch != null)
            {
                // Only the thread that acquired the mutex can release it, so this must stay on the
                // Main thread after Run returns.
                mutexToBlockDualLaunch.ReleaseMutex();
                mutexToBlockDualLaunch.Close();
            }
        }
    }
}
