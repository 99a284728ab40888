// Stand-in for the render/database server's protocol (shared by the native client stand-in and
// the server stand-in, stubs/RenderServer/Server): one line per request or answer, fields separated
// by tabs. A record is a field of "name=value" pairs separated by \u001F; binary data is base64.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal static class Wire
{
    private const string NullField = "\\0";

    internal static string Escape(string text)
    {
        if (text == null)
        {
            return NullField;
        }
        return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
    }

    internal static string Unescape(string text)
    {
        if (text == NullField)
        {
            return null;
        }
        StringBuilder result = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\\' && i + 1 < text.Length)
            {
                char next = text[++i];
                result.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next);
            }
            else
            {
                result.Append(c);
            }
        }
        return result.ToString();
    }

    internal static void Send(TextWriter writer, params string[] fields)
    {
        string[] escaped = new string[fields.Length];
        for (int i = 0; i < fields.Length; i++)
        {
            escaped[i] = Escape(fields[i]);
        }
        writer.Write(string.Join("\t", escaped) + "\n");
        writer.Flush();
    }

    /// <summary>The fields of the next line; null at the end of the stream.</summary>
    internal static string[] Receive(TextReader reader)
    {
        string line = reader.ReadLine();
        if (line == null)
        {
            return null;
        }
        string[] fields = line.Split('\t');
        for (int i = 0; i < fields.Length; i++)
        {
            fields[i] = Unescape(fields[i]);
        }
        return fields;
    }

    internal static string Record(IDictionary<string, string> fields)
    {
        List<string> parts = new List<string>();
        foreach (KeyValuePair<string, string> field in fields)
        {
            parts.Add(field.Key + "=" + field.Value);
        }
        return string.Join("\u001F", parts.ToArray());
    }

    internal static Dictionary<string, string> ParseRecord(string text)
    {
        Dictionary<string, string> fields = new Dictionary<string, string>();
        if (!string.IsNullOrEmpty(text))
        {
            foreach (string part in text.Split('\u001F'))
            {
                int equals = part.IndexOf('=');
                if (equals > 0)
                {
                    fields[part.Substring(0, equals)] = part.Substring(equals + 1);
                }
            }
        }
        return fields;
    }
}
