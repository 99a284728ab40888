// Stand-in for the native client of the render/database server (the 'nvli' client library): the
// server calls VLIContext makes, sent over TCP to the server stand-in (stubs/RenderServer/Server)
// with the line protocol of Wire.cs. A login is a native nvli.VLIContext block; a volume is a
// native EntryPointer block whose metadata fields the answers fill (NativeRecords).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

internal sealed class ServerLink
{
    internal TcpClient Client;
    internal StreamReader Reader;
    internal StreamWriter Writer;
    internal string Address;
    internal int Port;
    internal string User;
    internal string Password;
    internal string Group;
    internal string Domain;
    internal int Type;
    internal string Token;
    internal string Source;
    internal IntPtr CurrentVolume;
    internal bool LoadBalanced;

    /// <summary>Sends one request; the answer's first field is the status code.</summary>
    internal string[] Call(params string[] request)
    {
        if (Client == null)
        {
            return new string[] { "-500" };
        }
        try
        {
            Wire.Send(Writer, request);
            string[] answer = Wire.Receive(Reader);
            return answer ?? new string[] { "-500" };
        }
        catch (IOException)
        {
            return new string[] { "-500" };
        }
        catch (ObjectDisposedException)
        {
            return new string[] { "-500" };
        }
    }

    internal void Close()
    {
        if (Client != null)
        {
            Client.Close();
            Client = null;
        }
    }
}

internal static partial class Module1
{
    private static readonly Dictionary<IntPtr, ServerLink> links = new Dictionary<IntPtr, ServerLink>();
    private static readonly Dictionary<IntPtr, IntPtr> volumeOwners = new Dictionary<IntPtr, IntPtr>();

    [ThreadStatic]
    private static int lastError;

    private static int Code(string[] answer)
    {
        return int.Parse(answer[0], CultureInfo.InvariantCulture);
    }

    /// <summary>The space-separated numbers of a record field (those of none when the record has no such field).</summary>
    private static unsafe double[] Numbers(void* record, string field, string none)
    {
        return (NativeRecords.Get(record, field) ?? none).Split(' ').Select(t => double.Parse(t, CultureInfo.InvariantCulture)).ToArray();
    }

    private static string Text(double value)
    {
        return value.ToString("R", CultureInfo.InvariantCulture);
    }

    private static string Text(int value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    private static unsafe ServerLink Link(nvli.VLIContext* context)
    {
        lock (links)
        {
            ServerLink link;
            return (context != null && links.TryGetValue((IntPtr)context, out link)) ? link : null;
        }
    }

    private static unsafe int Ask(nvli.VLIContext* context, params string[] request)
    {
        ServerLink link = Link(context);
        return (link == null) ? -500 : Code(link.Call(request));
    }

    /// <summary>
    /// The server port: the caller's, unless the calling program's configuration names another
    /// (appSettings key "RenderServer.Port"), so that several server stand-ins can run side by side.
    /// </summary>
    private static int Port(int port)
    {
        string configured = System.Configuration.ConfigurationManager.AppSettings["RenderServer.Port"];
        return string.IsNullOrEmpty(configured) ? port : int.Parse(configured, CultureInfo.InvariantCulture);
    }

    private static bool Connect(ServerLink link)
    {
        try
        {
            link.Client = new TcpClient();
            link.Client.Connect(string.IsNullOrEmpty(link.Address) ? "127.0.0.1" : link.Address, Port(link.Port));
            NetworkStream stream = link.Client.GetStream();
            link.Reader = new StreamReader(stream, new UTF8Encoding(false));
            link.Writer = new StreamWriter(stream, new UTF8Encoding(false));
        }
        catch (SocketException)
        {
            link.Close();
            lastError = -500;
            return false;
        }
        string[] answer = link.Call("LOGIN", link.User, link.Password, link.Group, link.Domain, Text(link.Type), link.Token, link.Source);
        lastError = Code(answer);
        if (lastError < 0)
        {
            link.Close();
            return false;
        }
        lastLink = link;
        return true;
    }

    // ---- sessions ----
    internal static unsafe nvli.VLIContext* VLIContextCreate(string address, string user, string password, int port, string group, string domain, int type, string token, string source)
    {
        ServerLink link = new ServerLink { Address = address, Port = port, User = user, Password = password, Group = group, Domain = domain, Type = type, Token = token, Source = source, LoadBalanced = loadBalance != 0 };
        if (!Connect(link))
        {
            return null;
        }
        nvli.VLIContext* context = (nvli.VLIContext*)aao(16);
        lock (links)
        {
            links[(IntPtr)context] = link;
        }
        return context;
    }

    /// <summary>GetLastError: the code of the last failed login on this thread.</summary>
    internal static int h()
    {
        return lastError;
    }

    /// <summary>Clone: a second login with the same account.</summary>
    internal static unsafe nvli.VLIContext* i(nvli.VLIContext* context, int flags)
    {
        ServerLink link = Link(context);
        return (link == null) ? null : VLIContextCreate(link.Address, link.User, link.Password, link.Port, link.Group, link.Domain, link.Type, link.Token, link.Source);
    }

    /// <summary>Disconnect.</summary>
    internal static unsafe void d(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        if (link != null && link.Client != null)
        {
            link.Call("LOGOUT");
            link.Close();
        }
    }

    /// <summary>Reconnect.</summary>
    internal static unsafe int e(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return -500;
        }
        link.Close();
        return Connect(link) ? 0 : lastError;
    }

    /// <summary>Release: logs out and frees the login.</summary>
    internal static unsafe int f(nvli.VLIContext* context)
    {
        d(context);
        lock (links)
        {
            if (!links.Remove((IntPtr)context))
            {
                return -500;
            }
        }
        c((void*)context);
        return 0;
    }

    /// <summary>IsConnected: 1 while the session answers.</summary>
    internal static unsafe int adz(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        return (link != null && link.Client != null && Code(link.Call("PING")) == 0) ? 1 : 0;
    }

    /// <summary>Ping.</summary>
    internal static unsafe int d(nvli.VLIContext* context, int count, int flags)
    {
        return Ask(context, "PING");
    }

    internal static unsafe sbyte* aeo(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        return NativeClient.CString((link == null) ? null : link.User);
    }

    internal static unsafe sbyte* adx(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        return NativeClient.CString((link == null) ? null : link.Group);
    }

    internal static unsafe sbyte* adw(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        return NativeClient.CString((link == null) ? null : link.Domain);
    }

    internal static unsafe int aev(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        return (link == null) ? 0 : link.Type;
    }

    /// <summary>
    /// Connection info: ints connected, type and port at 0, 4 and 8; the address, user and group
    /// as 32-byte texts at 12, 44 and 76. The record stays with the login.
    /// </summary>
    internal static unsafe NativeConnectionInfo* aep(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return null;
        }
        NativeConnectionInfo* info = (NativeConnectionInfo*)aao(108);
        *(int*)info = (link.Client != null) ? 1 : 0;
        *(int*)((byte*)info + 4) = link.Type;
        *(int*)((byte*)info + 8) = link.Port;
        NativeClient.WriteText(info, 12, 32, link.Address);
        NativeClient.WriteText(info, 44, 32, link.User);
        NativeClient.WriteText(info, 76, 32, link.Group);
        return info;
    }

    /// <summary>GetDaysToExpire: the server's licence answer.</summary>
    internal static unsafe int j(nvli.VLIContext* context)
    {
        return Ask(context, "LICENSEDAYS");
    }

    /// <summary>GetStatus.</summary>
    internal static unsafe int adm(nvli.VLIContext* context)
    {
        return Ask(context, "STATUS");
    }

    // ---- study database ----
    /// <summary>
    /// A list of records, 8 bytes apart (StudyRecord[index] reads entry index at 8 * index); the
    /// first entry also answers for the list (GetDataSize gives the count).
    /// </summary>
    private static unsafe NativePatientStudyList* RecordList(string[] answer, int stride)
    {
        if (Code(answer) < 0)
        {
            return null;
        }
        int count = answer.Length - 1;
        byte* list = (byte*)aao((uint)(stride * Math.Max(count, 1) + stride));
        for (int i = 0; i < count; i++)
        {
            Dictionary<string, string> fields = Wire.ParseRecord(answer[i + 1]);
            fields["HasData"] = "1";
            NativeRecords.Fill(list + stride * i, fields);
        }
        NativeRecords.Fill(list, new Dictionary<string, string>
        {
            { "GetDataSize", Text(count) },
            { "GetCount", Text(count) },
            { "GetRecordCount", Text(count) },
            { "IsEmpty", (count == 0) ? "1" : "0" }
        });
        return (NativePatientStudyList*)list;
    }

    private static unsafe NativePatientStudyList* AskList(nvli.VLIContext* context, params string[] request)
    {
        ServerLink link = Link(context);
        return (link == null) ? null : RecordList(link.Call(request), 8);
    }

    /// <summary>GetListOfPatients(time constraint).</summary>
    internal static unsafe NativePatientStudyList* b(nvli.VLIContext* context, int timeConstraint)
    {
        return AskList(context, "PATIENTS", Text(timeConstraint));
    }

    /// <summary>GetListOfPatientsAndStudies: the studies of the patient the constraint names (all when none).</summary>
    internal static unsafe NativePatientStudyList* a(nvli.VLIContext* context, NativePatientStudyList* constraints)
    {
        return AskList(context, "STUDIES", NativeRecords.Get(constraints, "GetPatientId"));
    }

    internal static unsafe NativePatientStudyList* GetListOfSeries(nvli.VLIContext* context, string studyUID, NativeDicomServer* source, uint option)
    {
        return AskList(context, "SERIES", studyUID, NativeRecords.Get(source, "GetSourceAet"));
    }

    /// <summary>GetListOfDICOMServers: 320-byte entries (SeriesRecord[index]); int 0 is the entry's type.</summary>
    internal static unsafe NativeDicomServer* a(nvli.VLIContext* context, int type, void* reserved)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return null;
        }
        byte* list = (byte*)RecordList(link.Call("DICOMSERVERS", Text(type)), 320);
        return (NativeDicomServer*)list;
    }

    /// <summary>GetListOfPlugIns: 116-byte entries; flags at 0, name and type name as 48-byte texts at 4 and 52.</summary>
    internal static unsafe EntryHandle* l(nvli.VLIContext* context, int typeFilter)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return null;
        }
        string[] answer = link.Call("PLUGINS", Text(typeFilter));
        if (Code(answer) < 0)
        {
            return null;
        }
        byte* list = (byte*)aao((uint)(116 * answer.Length));
        for (int i = 1; i < answer.Length; i++)
        {
            Dictionary<string, string> fields = Wire.ParseRecord(answer[i]);
            byte* entry = list + 116 * (i - 1);
            string flags;
            *(int*)entry = fields.TryGetValue("Flags", out flags) ? int.Parse(flags, CultureInfo.InvariantCulture) : 1;
            NativeClient.WriteText(entry, 4, 48, fields.ContainsKey("Name") ? fields["Name"] : null);
            NativeClient.WriteText(entry, 52, 48, fields.ContainsKey("Type") ? fields["Type"] : null);
        }
        NativeRecords.Fill(list, new Dictionary<string, string> { { "GetCount", Text(answer.Length - 1) } });
        return (EntryHandle*)list;
    }

    /// <summary>GetListOfHL7Nodes.</summary>
    internal static unsafe NativeHl7NodeList* n(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        return (link == null) ? null : (NativeHl7NodeList*)RecordList(link.Call("HL7NODES"), 648);
    }

    // ---- volumes ----
    private static unsafe EntryPointer* NewVolume(nvli.VLIContext* context, string[] answer)
    {
        if (Code(answer) < 0)
        {
            lastError = Code(answer);
            return null;
        }
        EntryPointer* volume = (EntryPointer*)aao(64);
        NativeRecords.Fill(volume, Wire.ParseRecord(answer[1]));
        lock (links)
        {
            volumeOwners[(IntPtr)volume] = (IntPtr)context;
        }
        return volume;
    }

    private static unsafe string VolumeId(EntryPointer* volume)
    {
        return NativeRecords.Get(volume, "Id");
    }

    internal static unsafe EntryPointer* LoadSeries(nvli.VLIContext* context, string seriesUID, string studyUID, int group, int start, int end, int step)
    {
        ServerLink link = Link(context);
        EntryPointer* volume = (link == null) ? null : NewVolume(context, link.Call("LOADSERIES", seriesUID, studyUID, Text(start), Text(end), Text(step)));
        if (volume != null)
        {
            Report(context, TaskVolumeLoad, 100);
            int taskID = NativeRecords.Value<int>(volume, "TaskId");
            Notify(context, TaskVolumeLoad, taskID, taskID);
        }
        return volume;
    }

    /// <summary>CreateVolume(voxel size, x, y, z, fields, ..., option): an empty volume.</summary>
    internal static unsafe EntryPointer* a(nvli.VLIContext* context, int voxelSize, int x, int y, int z, int fieldCount, NativeFieldDescriptor* fields, int reserved, int option)
    {
        ServerLink link = Link(context);
        return (link == null) ? null : NewVolume(context, link.Call("CREATEVOLUME", Text(voxelSize), Text(x), Text(y), Text(z), null));
    }

    /// <summary>CreateVolume like a reference volume, with the given voxels (null: empty).</summary>
    internal static unsafe EntryPointer* a(nvli.VLIContext* context, EntryPointer* reference, sbyte* voxels)
    {
        ServerLink link = Link(context);
        if (link == null || reference == null)
        {
            return null;
        }
        int bytes = NativeRecords.Value<int>(reference, "GetByteSize");
        string data = null;
        if (voxels != null)
        {
            byte[] copy = new byte[bytes];
            Marshal.Copy((IntPtr)voxels, copy, 0, bytes);
            data = Convert.ToBase64String(copy);
        }
        return NewVolume(context, link.Call("CREATEVOLUME", NativeRecords.Get(reference, "GetBytesPerVoxel"), NativeRecords.Get(reference, "GetWidth"), NativeRecords.Get(reference, "GetHeight"), NativeRecords.Get(reference, "GetDepth"), data));
    }

    /// <summary>DupVolume: a copy of the volume; the old one is released when autoRelease is set.</summary>
    internal static unsafe EntryPointer* adv(nvli.VLIContext* context, EntryPointer* volume, int autoRelease)
    {
        ServerLink link = Link(context);
        if (link == null || volume == null)
        {
            return null;
        }
        EntryPointer* copy = NewVolume(context, link.Call("DUPVOLUME", VolumeId(volume)));
        if (copy != null && autoRelease != 0)
        {
            b(volume);
        }
        return copy;
    }

    /// <summary>The login that owns a volume.</summary>
    internal static unsafe nvli.VLIContext* a(EntryPointer* volume)
    {
        lock (links)
        {
            IntPtr owner;
            return (volume != null && volumeOwners.TryGetValue((IntPtr)volume, out owner)) ? (nvli.VLIContext*)owner : null;
        }
    }

    /// <summary>Releases a volume on its owner's server.</summary>
    internal static unsafe int b(EntryPointer* volume)
    {
        nvli.VLIContext* owner = a(volume);
        if (owner == null)
        {
            return -32;
        }
        int result = Ask(owner, "RELEASEVOLUME", VolumeId(volume));
        if (result >= 0)
        {
            lock (links)
            {
                volumeOwners.Remove((IntPtr)volume);
            }
            NativeRecords.Set(volume, "GetStatus", 0);
        }
        return result;
    }

    internal static unsafe void adu(nvli.VLIContext* context, EntryPointer* volume)
    {
        ServerLink link = Link(context);
        if (link != null)
        {
            link.CurrentVolume = (IntPtr)volume;
        }
    }

    internal static unsafe EntryPointer* b(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        return (link == null) ? null : (EntryPointer*)link.CurrentVolume;
    }

    // ---- rendering ----
    internal static unsafe int a(nvli.VLIContext* context, int width, int height)
    {
        return Ask(context, "SETIMAGESIZE", Text(width), Text(height));
    }

    internal static unsafe int a(nvli.VLIContext* context, double red, double green, double blue, double alpha)
    {
        return Ask(context, "SETBACKGROUND", Text(red), Text(green), Text(blue));
    }

    /// <summary>Render(volume, id, ..., mode).</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, int id, int frame, int depth, int mode, int range)
    {
        return Ask(context, "RENDER", VolumeId(volume), Text(id), "-1");
    }

    /// <summary>Render(volume, slicer, id, mask overlay): the slicer's slice.</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, NativeSlicer* slicer, int id, int maskOverlay)
    {
        return Ask(context, "RENDER", VolumeId(volume), Text(id), SlicerOf(slicer, "-1"));
    }

    internal static unsafe int Fetch(nvli.VLIContext* context, NativeImage** image, int id)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return -500;
        }
        string[] answer = link.Call("FETCH", Text(id));
        int result = Code(answer);
        if (result >= 0)
        {
            *image = NewNativeImage(int.Parse(answer[1], CultureInfo.InvariantCulture), int.Parse(answer[2], CultureInfo.InvariantCulture), Convert.FromBase64String(answer[3]));
        }
        return result;
    }

    /// <summary>ReleaseImage.</summary>
    internal static unsafe int a(nvli.VLIContext* context, NativeImage* image)
    {
        if (image == null)
        {
            return -11;
        }
        FreeNativeImage(image);
        return 0;
    }

    /// <summary>IsRenderDone(id): 1 when the render has an image to fetch.</summary>
    internal static unsafe int d(nvli.VLIContext* context, int id)
    {
        return Ask(context, "RENDERDONE", Text(id));
    }

    /// <summary>Slicer: plane, position (voxel index along the plane's normal) and thickness.</summary>
    internal static unsafe NativeSlicer* a(NativeSlicer* memory, int plane, float position, float thickness)
    {
        NativeRecords.Fill(memory, new Dictionary<string, string>
        {
            { "Plane", Text(plane) },
            { "Position", Text((int)position) },
            { "Thickness", Text(thickness) }
        });
        return memory;
    }

    /// <summary>GetVoxelValue(volume, slicer, x, y).</summary>
    internal static unsafe int b(nvli.VLIContext* context, EntryPointer* volume, NativeSlicer* slicer, int x, int y)
    {
        return Ask(context, "VOXEL", VolumeId(volume), Text(x), Text(y), SlicerOf(slicer, "0"));
    }

    // ---- auxiliary data ----
    internal static unsafe EntryPointer* LoadAuxData(nvli.VLIContext* context, VliContextHandle* info, string studyUID, string seriesUID, int level, string fileName, NativeDicomServer* source)
    {
        ServerLink link = Link(context);
        if (link == null || info == null)
        {
            return null;
        }
        string[] answer = link.Call("AUX", studyUID, seriesUID, Text(level), fileName);
        int result = Code(answer);
        if (result < 0)
        {
            lastError = result;
            NativeRecords.Fill(info, new Dictionary<string, string> { { "GetAuxCount", "0" }, { "HasData", "0" } });
            return null;
        }
        Dictionary<string, string> fields = Wire.ParseRecord(answer[1]);
        fields["HasData"] = "1";
        NativeRecords.Fill(info, fields);
        *(int*)((byte*)info + 28) = NativeClient.Slot(NativeClient.NewCString(fields.ContainsKey("Note") ? fields["Note"] : null));
        return NewVolume(context, new string[] { "0", answer[2] });
    }

    /// <summary>UpdateAuxDataStatus: sends the record's status to the server.</summary>
    internal static unsafe int a(nvli.VLIContext* context, VliContextHandle* info, int flags)
    {
        return Ask(context, "AUXSTATUS", NativeRecords.Get(info, "GetSeries"), NativeRecords.Get(info, "GetTitle"), NativeRecords.Get(info, "SetAuxStatus") ?? "0");
    }

    // ---- pieces the wrappers call that only the client holds ----
    // The CMPR transforms map through the curve of the CMPR a login rendered; no CMPR record can
    // be made here (LayerMeasure only wraps a native pointer that nothing hands out), so they
    // answer kVLIErrUnimplemented.
    internal static unsafe int TransformCMPR2DTo3D(nvli.VLIContext* context, NativePoint2D* point2D, BoundsBuffer* point3D)
    {
        return NativeClient.Unimplemented;
    }

    internal static unsafe int TransformCMPR3DTo2D(nvli.VLIContext* context, BoundsBuffer* point3D, NativePoint2D* point2D)
    {
        return NativeClient.Unimplemented;
    }

    /// <summary>SavePluginData: the stored record (name, plug-in, size) goes to result.</summary>
    internal static unsafe int SavePluginData(nvli.VLIContext* context, int pluginID, string name, byte[] data, a3u* result)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return -500;
        }
        string[] answer = link.Call("SAVEPLUGINDATA", Text(pluginID), name, (data == null) ? null : Convert.ToBase64String(data));
        if (Code(answer) >= 0 && result != null)
        {
            NativeRecords.Fill(result, Wire.ParseRecord(answer[1]));
        }
        return Code(answer);
    }

    internal static unsafe int DbTableGetColumnCount(DbTableHandle* table) { return NativeRecords.Value<int>(table, "ColumnCount"); }
    internal static unsafe sbyte* DbTableGetColumnKey(DbTableHandle* table, int column) { return NativeRecords.Text(table, "Key" + column); }
    internal static unsafe int DbTableGetColumnType(DbTableHandle* table, int column) { return NativeRecords.Value<int>(table, "Type" + column); }
    internal static unsafe sbyte* DbTableGetValue(DbTableHandle* table, int row, int column) { return NativeRecords.Text(table, row + "," + column); }
    internal static unsafe sbyte* ResponseGetValue(ResponseHandle* response, string key) { return NativeRecords.Text(response, key); }

    internal static unsafe DiscBurnerHandle* BurnerOpen()
    {
        return (DiscBurnerHandle*)aao(16);
    }

    internal static unsafe int Volume_GetSliceCount(VolumeHandle* volume)
    {
        return NativeRecords.Value<int>(volume, "GetSliceCount");
    }
}

internal static partial class Module1
{
    /// <summary>The login that owns the volume (VolumeImage.GetContext).</summary>
    internal static unsafe nvli.VLIContext* VolumeImage_GetContext(EntryPointer* volume)
    {
        return a(volume);
    }
}
