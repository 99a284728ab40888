// Stand-in for the native client of the render/database server: the fields of the native records
// the server's answers fill (patients, series, aux data, status, ...). A record is a native block;
// its fields are kept here by block address, under the name of the wrapper member that reads them
// (for example "GetPatientsName"), and read by the generated getters.
using System;
using System.Collections.Generic;
using System.Globalization;

internal static class NativeRecords
{
    private static readonly Dictionary<IntPtr, Dictionary<string, string>> records = new Dictionary<IntPtr, Dictionary<string, string>>();

    internal static unsafe void Fill(void* record, IDictionary<string, string> fields)
    {
        lock (records)
        {
            Dictionary<string, string> target;
            if (!records.TryGetValue((IntPtr)record, out target))
            {
                target = new Dictionary<string, string>();
                records[(IntPtr)record] = target;
            }
            foreach (KeyValuePair<string, string> field in fields)
            {
                target[field.Key] = field.Value;
            }
        }
    }

    internal static unsafe string Get(void* record, string field)
    {
        lock (records)
        {
            Dictionary<string, string> fields;
            string value;
            if (record != null && records.TryGetValue((IntPtr)record, out fields) && fields.TryGetValue(field, out value))
            {
                return value;
            }
            return null;
        }
    }

    internal static unsafe sbyte* Text(void* record, string field)
    {
        return NativeClient.CString(Get(record, field));
    }

    internal static unsafe T Value<T>(void* record, string field)
    {
        string text = Get(record, field);
        if (text == null)
        {
            return default(T);
        }
        if (typeof(T) == typeof(bool))
        {
            return (T)(object)(text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase));
        }
        return (T)Convert.ChangeType(double.Parse(text, CultureInfo.InvariantCulture), typeof(T), CultureInfo.InvariantCulture);
    }

    internal static unsafe void Set<T>(void* record, string field, T value)
    {
        Fill(record, new Dictionary<string, string> { { field, Convert.ToString(value, CultureInfo.InvariantCulture) } });
    }

    internal static unsafe void Forget(void* record)
    {
        lock (records)
        {
            records.Remove((IntPtr)record);
        }
    }

    /// <summary>The record's fields as one Wire record text ("" for none).</summary>
    internal static unsafe string Dump(void* record)
    {
        lock (records)
        {
            Dictionary<string, string> fields;
            return (record != null && records.TryGetValue((IntPtr)record, out fields)) ? Wire.Record(fields) : string.Empty;
        }
    }

    /// <summary>Copies the fields of one record onto another.</summary>
    internal static unsafe void Copy(void* source, void* target)
    {
        lock (records)
        {
            Dictionary<string, string> fields;
            if (source != null && target != null && records.TryGetValue((IntPtr)source, out fields))
            {
                records[(IntPtr)target] = new Dictionary<string, string>(fields);
            }
        }
    }
}
