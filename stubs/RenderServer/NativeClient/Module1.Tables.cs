// Stand-in for the native client of the render/database server: the lookup table (FeatureTable)
// and the light (ValueAdjuster) records that SetLookupTable and AddLight send, the volume list of
// an NvrContext, the preset query (NativeQuery) run on the last login, and the release of the
// typed native objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

internal static partial class Module1
{
    /// <summary>The session the last successful login opened (NativeQuery holds none of its own).</summary>
    private static ServerLink lastLink;

    // ---- lookup table: columns Red, Green, Blue (16-bit) and a float column of up to 4096 entries ----
    private static unsafe int SetColumn(FeatureTableHandle* table, string column, int start, int count, Func<int, double> value)
    {
        if (table == null || start < 0 || count < 0 || start + count > 4096)
        {
            return -11;
        }
        List<string> entries = (NativeRecords.Get(table, column) ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        while (entries.Count < start + count)
        {
            entries.Add("0");
        }
        for (int i = 0; i < count; i++)
        {
            entries[start + i] = Text(value(i));
        }
        NativeRecords.Set(table, column, string.Join(" ", entries));
        NativeRecords.Set(table, "GetCount", Math.Max(entries.Count, NativeRecords.Value<int>(table, "GetCount")));
        return 0;
    }

    /// <summary>SetByteColumns: red, green and blue of count entries from start.</summary>
    internal static unsafe int a(FeatureTableHandle* table, int start, int count, ushort* red, ushort* green, ushort* blue)
    {
        int result = SetColumn(table, "Red", start, count, i => red[i]);
        result = (result < 0) ? result : SetColumn(table, "Green", start, count, i => green[i]);
        return (result < 0) ? result : SetColumn(table, "Blue", start, count, i => blue[i]);
    }

    /// <summary>SetFloatColumn: the float value of count entries from start.</summary>
    internal static unsafe int a(FeatureTableHandle* table, int start, int count, float* values) { return SetColumn(table, "Float", start, count, i => values[i]); }

    /// <summary>SetFloatValue: the float value of one entry.</summary>
    internal static unsafe int a(FeatureTableHandle* table, int index, float value) { return SetColumn(table, "Float", index, 1, i => value); }

    /// <summary>SetIntRange: the table's four range values, kept as given.</summary>
    internal static unsafe int a(FeatureTableHandle* table, int value1, int value2, int value3, int value4)
    {
        if (table == null)
        {
            return -11;
        }
        NativeRecords.Set(table, "Range", string.Join(" ", new[] { value1, value2, value3, value4 }.Select(v => Text(v))));
        return 0;
    }

    /// <summary>CopyTo: target gets the source's entries.</summary>
    internal static unsafe void a(FeatureTableHandle* target, FeatureTableHandle* source) { NativeClient.CopyRecord(source, target); }

    /// <summary>Frees a float buffer of this heap.</summary>
    internal static unsafe void c(float* block) { c((void*)block); }

    // ---- light: a vector (x y z) and a scalar, added to from zero ----
    private static unsafe int AddToLight(ValueAdjusterHandle* light, double x, double y, double z, double scalar)
    {
        if (light == null)
        {
            return -11;
        }
        double[] v = Numbers(light, "Vector", "0 0 0");
        NativeRecords.Set(light, "Vector", Text(v[0] + x) + " " + Text(v[1] + y) + " " + Text(v[2] + z));
        NativeRecords.Set(light, "Scalar", Text(NativeRecords.Value<double>(light, "Scalar") + scalar));
        return 0;
    }

    internal static unsafe int a(ValueAdjusterHandle* light, BoundsBuffer* point) { double* p = (double*)point; return AddToLight(light, p[0], p[1], p[2], 0); }
    internal static unsafe int b(ValueAdjusterHandle* light, BoundsBuffer* point) { double* p = (double*)point; return AddToLight(light, -p[0], -p[1], -p[2], 0); }
    internal static unsafe int a(ValueAdjusterHandle* light, float x, float y, float z) { return AddToLight(light, x, y, z, 0); }
    internal static unsafe int a(ValueAdjusterHandle* light, float x, float y) { return AddToLight(light, x, y, 0, 0); }
    internal static unsafe int a(ValueAdjusterHandle* light, float value) { return AddToLight(light, 0, 0, 0, value); }

    // ---- NvrContext: the volumes of its login (by server id), one of them selected ----
    private static unsafe List<long> NvrVolumes(NvrHandle* nvr)
    {
        return (NativeRecords.Get(nvr, "Volumes") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(t => long.Parse(t, CultureInfo.InvariantCulture)).ToList();
    }

    private static unsafe void NvrKeep(NvrHandle* nvr, List<long> volumes, int selected)
    {
        NativeRecords.Fill(nvr, new Dictionary<string, string>
        {
            { "Volumes", string.Join(" ", volumes.Select(v => v.ToString(CultureInfo.InvariantCulture))) },
            { "Selected", Text(selected) },
            { "GetCount", Text(volumes.Count) }
        });
    }

    /// <summary>NvrConstruct: the login's volumes in load order, the given one selected.</summary>
    internal static unsafe NvrHandle* NvrConstruct(NvrHandle* nvr, nvli.VLIContext* context, EntryPointer* volume)
    {
        List<long> volumes;
        lock (links)
        {
            volumes = volumeOwners.Where(o => o.Value == (IntPtr)context).Select(o => (long)o.Key).OrderBy(v => NativeRecords.Value<int>((void*)v, "Id")).ToList();
        }
        NvrKeep(nvr, volumes, volumes.IndexOf((long)volume));
        return nvr;
    }

    /// <summary>LookupById: the volume's index in the list, -1 when it is not there.</summary>
    internal static unsafe int NvrLookupById(NvrHandle* nvr, EntryPointer* volume) { return NvrVolumes(nvr).IndexOf((long)volume); }

    /// <summary>LookupByIndex: the server id of the volume at index, -1 past the list.</summary>
    internal static unsafe int NvrLookupByIndex(NvrHandle* nvr, int index)
    {
        List<long> volumes = NvrVolumes(nvr);
        return (index < 0 || index >= volumes.Count) ? -1 : NativeRecords.Value<int>((void*)volumes[index], "Id");
    }

    /// <summary>SelectIndex: the volume at index becomes the selected one.</summary>
    internal static unsafe int NvrSelectIndex(NvrHandle* nvr, int index)
    {
        List<long> volumes = NvrVolumes(nvr);
        if (index < 0 || index >= volumes.Count)
        {
            return -11;
        }
        NvrKeep(nvr, volumes, index);
        return 0;
    }

    /// <summary>MoveIndex: the selected volume moves to position index and stays selected.</summary>
    internal static unsafe int NvrMoveIndex(NvrHandle* nvr, int index)
    {
        List<long> volumes = NvrVolumes(nvr);
        int selected = NativeRecords.Value<int>(nvr, "Selected");
        if (index < 0 || index >= volumes.Count || selected < 0)
        {
            return -11;
        }
        long volume = volumes[selected];
        volumes.RemoveAt(selected);
        volumes.Insert(index, volume);
        NvrKeep(nvr, volumes, index);
        return 0;
    }

    /// <summary>
    /// IntersectRanges: on each axis, the range first..second (mm) cut to the range every listed
    /// volume covers (0 to size x spacing); result gets the length left on each axis. 0, or
    /// kVLIErrEmpty (-31) when nothing is left on some axis.
    /// </summary>
    internal static unsafe int NvrIntersectRanges(NvrHandle* nvr, BoundsBuffer* first, BoundsBuffer* second, BoundsBuffer* result)
    {
        List<long> volumes = NvrVolumes(nvr);
        string[] size = { "GetWidth", "GetHeight", "GetDepth" }, spacing = { "GetSpacingX", "GetSpacingY", "GetSpacingZ" };
        double* p = (double*)first, q = (double*)second, r = (double*)result;
        int code = (volumes.Count == 0) ? -31 : 0;
        for (int i = 0; i < 3; i++)
        {
            double high = Math.Max(p[i], q[i]);
            foreach (long v in volumes)
            {
                high = Math.Min(high, NativeRecords.Value<int>((void*)v, size[i]) * NativeRecords.Value<double>((void*)v, spacing[i]));
            }
            r[i] = Math.Max(0, high - Math.Max(0, Math.Min(p[i], q[i])));
            code = (r[i] > 0) ? code : -31;
        }
        return code;
    }

    // ---- preset query: run on the last login ----
    /// <summary>QueryExecute: the server's preset presetId (name, description, path, label, count, total).</summary>
    internal static unsafe int QueryExecute(QueryHandle* query, int presetId, int flags)
    {
        ServerLink link = lastLink;
        string[] answer = (link == null) ? new[] { "-500" } : link.Call("PRESET", Text(presetId));
        if (Code(answer) >= 0)
        {
            NativeRecords.Fill(query, Wire.ParseRecord(answer[1]));
        }
        return Code(answer);
    }

    // ---- copies and releases ----
    internal static unsafe ParameterHandle* ParametersCopy(ParameterHandle* target, ParameterHandle* source)
    {
        NativeClient.CopyRecord(source, target);
        return target;
    }

    internal static unsafe void Deallocate(EntryHandle* block, uint size) { NativeClient.Release(block); }
    internal static unsafe void Deallocate(LayoutHandle* block, uint size) { NativeClient.Release(block); }
    internal static unsafe void Deallocate(NvrHandle* block, uint size) { NativeClient.Release(block); }
    internal static unsafe void Deallocate(ParameterHandle* block, uint size) { NativeClient.Release(block); }
    internal static unsafe void Deallocate(QueryHandle* block, uint size) { NativeClient.Release(block); }
    internal static unsafe void Deallocate(RecordHandle* block, uint size) { NativeClient.Release(block); }
    internal static unsafe void Deallocate(RecordItemHandle* block, uint size) { NativeClient.Release(block); }
}
