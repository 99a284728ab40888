using System.Globalization;
using System.Threading;

namespace DrasaBex.Aquarius.Library.Common
{
    /// <summary>
    ///   Culture of the program: numbers and dates are read and written in the invariant culture,
    ///   texts are shown in the display language (a culture name such as "en" or "ja-JP").
    /// </summary>
    public static class CultureController
    {
        public static string DisplayLanguage { get; set; }

        public static void SetInvaliantCulture()
        {
            CultureInfo uiCulture = string.IsNullOrEmpty(DisplayLanguage)
                ? Thread.CurrentThread.CurrentUICulture : CultureInfo.GetCultureInfo(DisplayLanguage);
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.DefaultThreadCurrentUICulture = uiCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
        }
    }
}
