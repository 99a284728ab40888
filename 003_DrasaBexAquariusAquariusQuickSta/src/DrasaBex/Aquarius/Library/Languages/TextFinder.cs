using System.Text.RegularExpressions;

namespace DrasaBex.Aquarius.Library.Languages
{
    /// <summary>
    ///   Finds the text shown for a text id. The translation tables are not here, so an "IDT_" id
    ///   gives its own words (IDT_StartAQi: "Start AQi"); any other text is shown as it is.
    /// </summary>
    public static class TextFinder
    {
        public static string FindText(string id)
        {
            if (id == null || !id.StartsWith("IDT_"))
                return id;
            return Regex.Replace(id.Substring(4), "(?<=[a-z])(?=[A-Z])", " ");
        }
    }
}
