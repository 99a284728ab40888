using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace DrasaBex.Aquarius.Core.CommandLine
{
    /// <summary>
    ///   Arguments of AQi's command line. "-txt file" stands for the arguments written in that file.
    ///   A key is an argument starting with '-', named without it and in any case; its parameter is
    ///   the argument after it unless that is a key too.
    /// </summary>
    public class CommandLine
    {
        private readonly List<string> args = new List<string>();

        private CommandLine()
        {
        }

        public static CommandLine GetInstance(string[] args)
        {
            CommandLine commandLine = new CommandLine();
            for (int i = 0; i < args.Length; i++)
            {
                if (string.Equals(args[i], "-txt", StringComparison.OrdinalIgnoreCase) && i + 1 < args.Length)
                    commandLine.args.AddRange(Split(File.ReadAllText(args[++i])));
                else
                    commandLine.args.Add(args[i]);
            }
            return commandLine;
        }

        public bool ContainsKey(string key)
        {
            return IndexOf(key) >= 0;
        }

        public string GetParameter(string key)
        {
            int index = IndexOf(key);
            return index >= 0 && index + 1 < args.Count && !args[index + 1].StartsWith("-") ? args[index + 1] : null;
        }

        public void RemoveArg(string key)
        {
            int index = IndexOf(key);
            if (index < 0)
                return;
            args.RemoveAt(index);
            if (index < args.Count && !args[index].StartsWith("-"))
                args.RemoveAt(index);
        }

        public string GetCommandLine()
        {
            return string.Join(" ", args.Select(a => a.Contains(" ") ? "\"" + a + "\"" : a));
        }

        private int IndexOf(string key)
        {
            return args.FindIndex(a => a.StartsWith("-") && string.Equals(a.Substring(1), key, StringComparison.OrdinalIgnoreCase));
        }

        // Splits command-line text at white space; double quotes keep spaces in one argument.
        private static IEnumerable<string> Split(string text)
        {
            StringBuilder arg = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in text)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    any = true;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any)
                        yield return arg.ToString();
                    arg.Clear();
                    any = false;
                }
                else
                {
                    arg.Append(c);
                    any = true;
                }
            }
            if (any)
                yield return arg.ToString();
        }
    }
}
