// Stand-in for the native client of the render/database server: session settings and queries
// beyond Module1.Server.cs (load balancing, socket flags, server configuration, tokens, series by
// constraint record, workflow tracking, device identifier) and the lights of a login.
using System;
using System.Collections.Generic;
using System.Globalization;

internal static partial class Module1
{
    private static int loadBalance;

    /// <summary>EnableLoadBalance: the logins made after it are load-balanced.</summary>
    internal static void b(int yesNo)
    {
        loadBalance = yesNo;
    }

    /// <summary>IsLoadBalanced: 1 when load balancing was enabled at login.</summary>
    internal static unsafe int ady(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        return (link == null) ? -500 : (link.LoadBalanced ? 1 : 0);
    }

    /// <summary>IsSocketSSLOn: the login type holds kSecure (4096).</summary>
    internal static unsafe bool g(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        return link != null && (link.Type & 4096) != 0;
    }

    /// <summary>IsSocketZipOn: the login type holds kZIP (1024).</summary>
    internal static unsafe bool h(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        return link != null && (link.Type & 1024) != 0;
    }

    /// <summary>
    /// GetServerConfiguration: the server's answer fills the 200-byte record; the description is
    /// a 32-byte text at 58, the other fields are read by name.
    /// </summary>
    internal static unsafe int a(nvli.VLIContext* context, NativeServerConfiguration* configuration)
    {
        ServerLink link = Link(context);
        string[] answer = (link == null) ? new[] { "-500" } : link.Call("CONFIG");
        if (Code(answer) < 0)
        {
            return Code(answer);
        }
        Dictionary<string, string> fields = Wire.ParseRecord(answer[1]);
        NativeRecords.Fill(configuration, fields);
        NativeClient.WriteText(configuration, 58, 32, fields["GetDescription"]);
        return 0;
    }

    /// <summary>GetUserToken: the user token the login was made with.</summary>
    internal static unsafe sbyte* a(nvli.VLIContext* context, NativeUserSource* source)
    {
        ServerLink link = Link(context);
        return NativeClient.CString((link == null) ? null : link.Token);
    }

    /// <summary>GetUserAccessToken: the token the server gives the session.</summary>
    internal static unsafe sbyte* o(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        string[] answer = (link == null) ? null : link.Call("TOKEN");
        return (answer == null || Code(answer) < 0) ? null : NativeClient.CString(answer[1]);
    }

    /// <summary>GetListOfSeries(constraints): the series of the study the record names.</summary>
    internal static unsafe NativePatientStudyList* b(nvli.VLIContext* context, NativePatientStudyList* constraints)
    {
        return AskList(context, "SERIES", NativeRecords.Get(constraints, "GetStudyNumber"), null);
    }

    /// <summary>EndWorkflowTracking: the task stops being tracked (kVLIErrParameter when unknown).</summary>
    internal static unsafe int a(nvli.VLIContext* context, int workflowID)
    {
        return Ask(context, "ENDTASK", Text(workflowID));
    }

    /// <summary>
    /// GetServerStatusEx: the server's figures as 320-byte entries (name, category, value,
    /// count, unit, index), ended by an empty entry.
    /// </summary>
    internal static unsafe NativeServerStatusEx* l(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        string[] answer = (link == null) ? null : link.Call("STATUSEX");
        byte* list = (answer == null) ? null : (byte*)RecordList(answer, 320);
        if (list != null)
        {
            for (int i = 0; i < answer.Length; i++)
            {
                NativeRecords.Fill(list + 320 * i, new System.Collections.Generic.Dictionary<string, string> { { "GetIndex", Text(i) }, { "IsEmpty", (i == answer.Length - 1) ? "1" : "0" } });
            }
        }
        return (NativeServerStatusEx*)list;
    }

    /// <summary>DumpCoreTrace: the server writes a trace of the session to its log.</summary>
    internal static unsafe int m(nvli.VLIContext* context)
    {
        return Ask(context, "COREDUMP");
    }

    /// <summary>GetVLIUniqueDeviceIdentifier: the server's licence answer.</summary>
    internal static unsafe int a(nvli.VLIContext* context, NativeDeviceId* deviceId)
    {
        return Ask(context, "DEVICEID");
    }

    // ---- lights: kept by id; a light must have a native record ----
    /// <summary>AddLight: the new light's id.</summary>
    internal static unsafe int a(nvli.VLIContext* context, ValueAdjusterHandle* light)
    {
        if (light == null)
        {
            return -11;
        }
        ServerLink link = Link(context);
        string[] ids = link.Call("KEYS", "Light.");
        int id = 1;
        for (int i = 1; i < ids.Length; i++)
        {
            id = Math.Max(id, int.Parse(ids[i].Substring(6), CultureInfo.InvariantCulture) + 1);
        }
        NativeRecords.Set(light, "LightId", id);
        int result = SetState(context, "Light." + Text(id), NativeRecords.Dump(light));
        return (result < 0) ? result : id;
    }

    internal static unsafe int a(nvli.VLIContext* context, int id, ValueAdjusterHandle* light)
    {
        ServerLink link = Link(context);
        string[] answer = (link == null || light == null) ? new[] { "-11" } : link.Call("GET", "Light." + Text(id));
        if (Code(answer) < 0)
        {
            return -11;
        }
        NativeRecords.Fill(light, Wire.ParseRecord(answer[1]));
        return 0;
    }

    internal static unsafe int b(nvli.VLIContext* context, ValueAdjusterHandle* light)
    {
        return (light == null) ? -11 : Ask(context, "UNSET", "Light." + NativeRecords.Get(light, "LightId"));
    }

    internal static unsafe int aeb(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        return (link == null) ? -500 : link.Call("KEYS", "Light.").Length - 1;
    }

    /// <summary>GetLightID: the ids of the first count lights (0 past the last); the result is how many.</summary>
    internal static unsafe int a(nvli.VLIContext* context, int* ids, int count)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return -500;
        }
        string[] keys = link.Call("KEYS", "Light.");
        for (int i = 0; i < count; i++)
        {
            ids[i] = (i + 1 < keys.Length) ? int.Parse(keys[i + 1].Substring(6), CultureInfo.InvariantCulture) : 0;
        }
        return Math.Min(count, keys.Length - 1);
    }
}
