using DrasaBex.Aquarius.ToolKit.UIControl;

namespace DrasaBex.Aquarius.Library.Controls
{
    /// <summary>
    ///   Look of the controls: button style, colour scheme chosen, and the colours of the scheme
    ///   loaded by Settings.InitSettings (null while the controls keep their own colours).
    /// </summary>
    public static class CommonControlSetting
    {
        public static bool FlatStyleButton { get; set; }

        public static int ColorSchemeTypePref { get; set; }

        public static CommonColorScheme ColorSchemeType => (CommonColorScheme)ColorSchemeTypePref;

        public static ColorSetting Setting { get; set; }
    }

    /// <summary>
    ///   A colour scheme file (XmlSerializer, plainest form): colours as ARGB integers.
    /// </summary>
    public class ColorSetting
    {
        public FormColorSetting[] Forms;
    }

    public class FormColorSetting
    {
        public int backGroundColor;
    }
}
