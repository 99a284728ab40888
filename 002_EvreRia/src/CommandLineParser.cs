/*
 * Finds a command-line switch by case-insensitive name and converts the argument after it to T
 * using T's TypeConverter. A switch with nothing after it, or followed by an argument starting
 * with "-", converts "true". A missing switch gives false for bool, an empty string for string,
 * and throws for any other type.
 */
using System;
using System.ComponentModel;

namespace EvreRia
{
    public class CommandLineParser
    {
        public static T GetValue<T>(string key, string[] args)
        {
            // Validate
            if (string.IsNullOrEmpty(key))
            {
                throw new NullReferenceException("Parameter [key] can't be null or empty");
            }

            if (args == null)
            {
                throw new NullReferenceException("Parameter [args] can't be null or empty");
            }

            // Parser
            TypeConverter tc = TypeDescriptor.GetConverter(typeof(T));

            for (int index = 0; index < args.Length; index++)
            {
                string value = args[index];
                // Line breaks are removed before comparing, so a trailing newline doesn't stop a
                // match.
                value = value.Replace(Environment.NewLine, string.Empty);
                if (value.Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    // For {"-port","8080"}, "8080" is converted; for {"-v","-q"}, "-v" converts
                    // "true".
                    if (index + 1 < args.Length && !args[index + 1].StartsWith("-"))
                    {
                        value = args[index + 1];
                        value = value.Replace(Environment.NewLine, string.Empty);
                        return (T)tc.ConvertFromString(value);
                    }
                    else
                    {
                        return (T)tc.ConvertFromString("true");
                    }
                }
            }

            // This is reached only when no argument matched the key.
            string type = TypeDescriptor.GetClassName(typeof(T));
            if (type.Equals("System.Boolean"))
            {
                return (T)tc.ConvertFromString("false");
            }
            else if (type.Equals("System.String"))
            {
                return (T)tc.ConvertFromString("");
            }

            throw new Exception(string.Format("The key [{0}] as type {1} is not supported right now.", key, type));
        }

    }
}
