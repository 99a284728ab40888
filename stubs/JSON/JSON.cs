// Stand-in for the outside JSON helper class the meeting service calls use (JSON.JsonDecode / JSON.JsonEncode).
// It hands the work on to the framework's JavaScriptSerializer (System.Web.Extensions): objects come back as
// Hashtable, arrays as ArrayList, and input that isn't JSON as null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Script.Serialization;

public static class JSON
{
    public static object JsonDecode(string json)
    {
        try
        {
            return Convert(new JavaScriptSerializer().DeserializeObject(json));
        }
        catch (Exception)
        {
            return null;
        }
    }

    public static string JsonEncode(object json)
    {
        return new JavaScriptSerializer().Serialize(json);
    }

    static object Convert(object value)
    {
        if (value is IDictionary<string, object> map)
        {
            var table = new Hashtable();
            foreach (var pair in map) table[pair.Key] = Convert(pair.Value);
            return table;
        }
        if (value is object[] items)
        {
            var list = new ArrayList();
            foreach (var item in items) list.Add(Convert(item));
            return list;
        }
        return value;
    }
}
