/*
 * Reads the path stored for g2mstart.exe under the current user's registry.
 */
using Microsoft.Win32;
using System.Windows.Forms;

namespace EvreRia
{
    class Utils
    {
        public static string GetG2mStartPath()
        {
            // Returns null if the key is missing, or the empty default if only the value is
            // missing.
            return (string)Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\IntelliPoint\AppSpecific\g2mstart.exe", @"Path", "");

        }
    }
}
