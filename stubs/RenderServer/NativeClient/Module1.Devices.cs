// Stand-in for the native client's media and print devices and the server's share links: a disc
// burner whose one disc is a folder (appSettings "RenderServer.DiscFolder", default a folder in
// the temp directory), an exporter that hands the data to the caller's NativeExporter, a film
// printer whose job goes through its states as it is polled, and share links the server makes.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

internal static partial class Module1
{
    // ---- disc burner ----
    private static string DiscFolder()
    {
        string folder = ConfigurationManager.AppSettings["RenderServer.DiscFolder"];
        if (string.IsNullOrEmpty(folder))
        {
            folder = Path.Combine(Path.GetTempPath(), "ManagedNvrDisc");
        }
        Directory.CreateDirectory(folder);
        return folder;
    }

    internal static unsafe int BurnerGetDiscCount(DiscBurnerHandle* burner) { return (burner == null) ? 0 : 1; }

    /// <summary>The discs: 56-byte entries ending with an empty one; the one disc is the folder.</summary>
    internal static unsafe DiscInfoHandle* BurnerGetDiscs(DiscBurnerHandle* burner)
    {
        if (burner == null)
        {
            return null;
        }
        byte* list = (byte*)aao(2 * 56);
        string folder = DiscFolder();
        long used = 0;
        foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
        {
            used += new FileInfo(file).Length;
        }
        NativeRecords.Fill(list, new Dictionary<string, string>
        {
            { "DiscInfoGetId", "1" }, { "DiscInfoGetName", "DISC1" }, { "DiscInfoGetLabel", Path.GetFileName(folder) },
            { "DiscInfoGetPath", folder }, { "DiscInfoGetVolume", folder }, { "DiscInfoGetSerial", "" },
            { "DiscInfoGetMediaType", "1" }, { "DiscInfoGetSectors", Text((int)((used + 2047) / 2048)) }
        });
        return (DiscInfoHandle*)list;
    }

    internal static unsafe bool DiscInfoIsEmpty(DiscInfoHandle* disc)
    {
        return NativeRecords.Get(disc, "DiscInfoGetName") == null;
    }

    internal static unsafe int BurnerSetParameter(DiscBurnerHandle* burner, int field, int value)
    {
        NativeRecords.Set(burner, "Parameter" + field, value);
        return 0;
    }

    internal static unsafe int BurnerGetValue(DiscBurnerHandle* burner, int field, int index)
    {
        return NativeRecords.Value<int>(burner, "Parameter" + field);
    }

    internal static unsafe float BurnerGetSingleValue(DiscBurnerHandle* burner, int field, int index)
    {
        return NativeRecords.Value<float>(burner, "Parameter" + field);
    }

    /// <summary>GetFlag: 1 when the parameter is set to a value other than 0.</summary>
    internal static unsafe int BurnerGetFlag(DiscBurnerHandle* burner, int field, int index)
    {
        return (BurnerGetValue(burner, field, index) != 0) ? 1 : 0;
    }

    internal static unsafe int BurnerSetMode(DiscBurnerHandle* burner, int mode)
    {
        NativeRecords.Set(burner, "Mode", mode);
        return 0;
    }

    internal static unsafe int BurnerGetMode(DiscBurnerHandle* burner, int field)
    {
        return NativeRecords.Value<int>(burner, "Mode");
    }

    /// <summary>Status: 0, the folder disc is always ready.</summary>
    internal static unsafe int BurnerGetStatus(DiscBurnerHandle* burner, int field) { return (burner == null) ? -5000 : 0; }

    /// <summary>Tracks: the files on the disc.</summary>
    internal static unsafe int BurnerGetTrackCount(DiscBurnerHandle* burner, int field)
    {
        return Directory.GetFiles(DiscFolder()).Length;
    }

    internal static unsafe int BurnerGetError(DiscBurnerHandle* burner, int field) { return 0; }

    // ---- exporter: the data goes to the caller's NativeExporter.Write ----
    private static unsafe NativeExporter Exporter(ExporterBase* exporter)
    {
        return NativeClient.CallbackTarget(exporter) as NativeExporter;
    }

    internal static unsafe int ExporterExportBytes(ExporterBase* exporter, sbyte* data, int length)
    {
        NativeExporter target = Exporter(exporter);
        if (target == null)
        {
            return -11;
        }
        byte[] bytes = new byte[length];
        Marshal.Copy((IntPtr)data, bytes, 0, length);
        target.Write(bytes);
        return 0;
    }

    /// <summary>Exports a volume's voxels, fetched from the server that holds it.</summary>
    internal static unsafe int ExporterExportOne(ExporterBase* exporter, EntryHandle* entries, EntryPointer* volume)
    {
        NativeExporter target = Exporter(exporter);
        nvli.VLIContext* owner = a(volume);
        ServerLink link = Link(owner);
        if (target == null || link == null)
        {
            return -5;
        }
        string[] answer = link.Call("VOLUMEDATA", VolumeId(volume));
        if (Code(answer) < 0)
        {
            return Code(answer);
        }
        target.Write(Convert.FromBase64String(answer[1]));
        return 0;
    }

    internal static unsafe int ExporterExportRange(ExporterBase* exporter, EntryHandle* entries, EntryPointer** volumes, int count)
    {
        for (int i = 0; i < count; i++)
        {
            int result = ExporterExportOne(exporter, entries, volumes[i]);
            if (result < 0)
            {
                return result;
            }
        }
        return 0;
    }

    internal static unsafe int ExporterClose(ExporterBase* exporter)
    {
        NativeExporter target = Exporter(exporter);
        if (target == null)
        {
            return -11;
        }
        target.Flush();
        return 0;
    }

    // ---- film printer: Sending, Queued, Printing, Done, one state a poll ----
    internal static unsafe FilmingHandle* FilmingSubmit(nvli.VLIContext* context, EntryPointer* volume)
    {
        ServerLink link = Link(context);
        if (link == null || volume == null)
        {
            return null;
        }
        FilmingHandle* job = (FilmingHandle*)aao(16);
        RecordItemHandle* record = (RecordItemHandle*)aao(16);
        *(RecordItemHandle**)job = record;
        NativeRecords.Fill(job, new Dictionary<string, string> { { "State", "1" } });
        NativeRecords.Fill(record, new Dictionary<string, string>
        {
            { "IsReady", "1" }, { "GetKind", "1" }, { "HasName", "1" }, { "HasValue", "1" },
            { "GetFirstText", NativeRecords.Get(volume, "GetLabel") }, { "GetSecondText", link.User },
            { "GetNumber", Text(1) }
        });
        return job;
    }

    internal static unsafe RecordItemHandle* FilmingGetJobRecord(FilmingHandle* job)
    {
        return (job == null) ? null : *(RecordItemHandle**)job;
    }

    internal static unsafe int FilmingGetState(FilmingHandle* job, int index)
    {
        return NativeRecords.Value<int>(job, "State");
    }

    internal static unsafe int FilmingSetState(FilmingHandle* job, int state)
    {
        NativeRecords.Set(job, "State", state);
        NativeRecords.Set(*(RecordItemHandle**)job, "GetKind", state);
        return 0;
    }

    /// <summary>Each poll moves a running job one state on: 25, 50, 75, 100 per cent.</summary>
    internal static unsafe int FilmingGetProgress(FilmingHandle* job)
    {
        int state = FilmingGetState(job, 0);
        if (state >= 1 && state < 4)
        {
            FilmingSetState(job, ++state);
        }
        return (state >= 1 && state <= 4) ? state * 25 : 0;
    }

    internal static unsafe void FilmingCancel(FilmingHandle* job)
    {
        if (FilmingGetState(job, 0) < 4)
        {
            FilmingSetState(job, 5);
        }
    }

    // ---- share links ----
    internal static unsafe a9o* a(a9o* memory, nvli.VLIContext* context)
    {
        *(nvli.VLIContext**)memory = context;
        return memory;
    }

    internal static unsafe int a(a9n* link, a9n.Life life)
    {
        NativeRecords.Set(link, "Life", (int)life);
        return (int)life;
    }

    internal static unsafe void a(a9n* link, int enabled)
    {
        NativeRecords.Set(link, "Enabled", enabled);
    }

    /// <summary>The link's address as the server makes it (null for a disabled link or on error).</summary>
    internal static unsafe sbyte* a(a9o* service, a9m* session, a9n* link, int reserved1, int reserved2, int reserved3)
    {
        ServerLink server = Link(*(nvli.VLIContext**)service);
        if (server == null || link == null || NativeRecords.Get(link, "Enabled") == "0")
        {
            return null;
        }
        string[] answer = server.Call("LINK", Text(*(int*)link), NativeRecords.Get(link, "Life") ?? "0");
        return (Code(answer) < 0) ? null : NativeClient.CString(answer[1]);
    }
}
