using System.Configuration;
using System.IO;
using System.Xml.Serialization;
using DrasaBex.Aquarius.Library.Controls;
using DrasaBex.Aquarius.Library.Controls.Custom_Controls;
using DrasaBex.Aquarius.ToolKit.UIControl;

namespace DrasaBex.Aquarius.ToolKit.Utility
{
    /// <summary>
    ///   Reads the look settings: with the Custom colour scheme chosen, its file
    ///   (&lt;CustomColorSchemeNamePref&gt;.xml in the folder of appSettings key "ColorSchemeFolder",
    ///   default C:\AQi\ColorScheme) becomes CommonControlSetting.Setting; without it the
    ///   controls keep their own colours.
    /// </summary>
    public static class Settings
    {
        public static void InitSettings(bool reload)
        {
            CommonControlSetting.Setting = null;
            if (CommonControlSetting.ColorSchemeType != CommonColorScheme.Custom || string.IsNullOrEmpty(CustomColorScheme.CustomColorSchemeNamePref))
                return;
            string folder = ConfigurationManager.AppSettings["ColorSchemeFolder"] ?? @"C:\AQi\ColorScheme";
            string path = Path.Combine(folder, CustomColorScheme.CustomColorSchemeNamePref + ".xml");
            if (!File.Exists(path))
                return;
            using (FileStream file = File.OpenRead(path))
                CommonControlSetting.Setting = (ColorSetting)new XmlSerializer(typeof(ColorSetting)).Deserialize(file);
        }
    }
}
