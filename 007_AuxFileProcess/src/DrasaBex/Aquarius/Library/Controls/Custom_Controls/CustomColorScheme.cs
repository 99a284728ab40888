namespace DrasaBex.Aquarius.Library.Controls.Custom_Controls
{
    public static class CustomColorScheme
    {
        /// <summary>
        ///   Name of the custom colour scheme: the file &lt;name&gt;.xml in the colour scheme folder.
        /// </summary>
        public static string CustomColorSchemeNamePref { get; set; }
    }
}
