/*
 * Applies optional display settings from trailing command-line arguments, then runs the form,
 * which itself reads arguments 0 through 7.
 */
using System;
using DrasaBex.Aquarius.Library.Common;
using DrasaBex.Aquarius.Library.Controls;
using DrasaBex.Aquarius.Library.Controls.Custom_Controls;
using System.Windows.Forms;

namespace AuxFileProcess
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Each setting is applied only when its argument exists, so a shorter argument list
            // leaves the defaults in place.
            if (args.Length > 8)
            {
                CultureController.DisplayLanguage = args[8];
                CultureController.SetInvaliantCulture();
            }

            bool flatStyleButton;
            // TryParse skips values that don't parse instead of throwing, so a bad flag or scheme
            // number keeps the default.
            if (args.Length > 9 && bool.TryParse(args[9], out flatStyleButton))
            {
                CommonControlSetting.FlatStyleButton = flatStyleButton;
            }
            int csv;
            if (args.Length > 10 && int.TryParse(args[10], out csv))
            {
                CommonControlSetting.ColorSchemeTypePref = csv;
            }
            if (args.Length > 11)
            {
                CustomColorScheme.CustomColorSchemeNamePref = args[11];
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The whole array is passed on, and the form constructor indexes up to args[7] without
            // a length check.
            Application.Run(new AuxFileProcess(args));
        }
    }
}
