// Stand-in for the render/database server that 010 ManagedNvr logs in to (through its native
// client stand-in, stubs/RenderServer/NativeClient). It is not a renderer: a rendered image is the
// volume's slice scaled to the requested size (or the background colour). It keeps the users, the
// study catalogue and auxiliary files of a data folder, volumes with real voxels, masks and the
// render results of each session. Listens on 127.0.0.1 only.
//
//   mono RenderServer.exe [--data <folder>] [--port <port>]      (defaults: ./data, 1200)
//
// Data folder (tab-separated text, one record a line, '#' starts a comment):
//   users.tsv        user, password, group
//   patients.tsv     patient id, name, birth date, sex
//   studies.tsv      study UID, patient id, date, time, description, accession number,
//                    referring physician
//   series.tsv       series UID, study UID, modality code, description, width, height, depth,
//                    bytes per voxel (1 or 2), spacing x, y, z, voxel file (raw, little-endian)
//   dicomservers.tsv AE title, host, port, type
//   plugins.tsv      name, type name, flags
//   hl7nodes.tsv     name, vendor, version
//   presets.tsv      preset id, name, description, path, label, modality the preset looks for
//   aux/<series UID>/  the auxiliary data files of a series
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

internal sealed partial class Volume
{
    public int Id;
    public int Owner;
    public int Width;
    public int Height;
    public int Depth;
    public int BytesPerVoxel;
    public double SpacingX = 1.0;
    public double SpacingY = 1.0;
    public double SpacingZ = 1.0;
    public int Modality;
    public string Label;
    public byte[] Voxels;
    public string Study;
    public readonly Dictionary<int, bool[]> Masks = new Dictionary<int, bool[]>();
    public readonly Dictionary<int, string> MaskUuids = new Dictionary<int, string>();
    public readonly Dictionary<int, int> MaskFlags = new Dictionary<int, int>();

    public int Get(int x, int y, int z)
    {
        int index = (z * Height + y) * Width + x;
        return (BytesPerVoxel == 2) ? BitConverter.ToInt16(Voxels, index * 2) : Voxels[index];
    }
}

internal sealed class RenderResult
{
    public int Width;
    public int Height;
    public byte[] Rgb;
}

internal sealed class Session
{
    public int Id;
    public string User;
    public int ImageWidth = 256;
    public int ImageHeight = 256;
    public byte[] Background = new byte[3];
    public readonly Dictionary<int, RenderResult> Renders = new Dictionary<int, RenderResult>();
    public int LastRender = -1;
    public readonly List<Dictionary<string, string>> Tasks = new List<Dictionary<string, string>>();
    public readonly Dictionary<string, string> State = new Dictionary<string, string>();
}

internal static partial class RenderServer
{
    private static string dataFolder;
    private static readonly object sync = new object();
    private static readonly Dictionary<int, Volume> volumes = new Dictionary<int, Volume>();
    private static int nextVolume = 1;
    private static readonly Dictionary<string, string> links = new Dictionary<string, string>();
    private static readonly Dictionary<string, string> auxStatus = new Dictionary<string, string>();
    private static int nextSession = 1;
    private static int sessionsOpen;

    private static int Main(string[] args)
    {
        dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        int port = 1200;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data")
            {
                dataFolder = Path.GetFullPath(args[i + 1]);
            }
            else if (args[i] == "--port")
            {
                port = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
            }
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        listener.Start();
        Console.WriteLine("Render server stand-in on 127.0.0.1:{0}, data {1}", port, dataFolder);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            Thread thread = new Thread(() => Serve(client)) { IsBackground = true };
            thread.Start();
        }
    }

    private static List<string[]> Table(string name)
    {
        List<string[]> rows = new List<string[]>();
        string path = Path.Combine(dataFolder, name);
        if (File.Exists(path))
        {
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length != 0 && !line.StartsWith("#", StringComparison.Ordinal))
                {
                    rows.Add(line.Split('\t'));
                }
            }
        }
        return rows;
    }

    private static string N(int value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    private static string N(double value)
    {
        return value.ToString("R", CultureInfo.InvariantCulture);
    }

    private static void Serve(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
            Session session = null;
            try
            {
                string[] request;
                while ((request = Wire.Receive(reader)) != null)
                {
                    if (request[0] == "LOGIN")
                    {
                        session = Login(request);
                        if (session != null)
                        {
                            Interlocked.Increment(ref sessionsOpen);
                        }
                        Wire.Send(writer, (session == null) ? LoginError(request) : "0");
                        continue;
                    }
                    if (session == null)
                    {
                        Wire.Send(writer, "-1");
                        continue;
                    }
                    if (request[0] == "LOGOUT")
                    {
                        Wire.Send(writer, "0");
                        break;
                    }
                    string[] answer;
                    lock (sync)
                    {
                        answer = Handle(session, request);
                    }
                    Wire.Send(writer, answer);
                }
            }
            catch (IOException)
            {
            }
            if (session != null)
            {
                Interlocked.Decrement(ref sessionsOpen);
            }
        }
    }

    private static Session Login(string[] request)
    {
        foreach (string[] user in Table("users.tsv"))
        {
            if (user[0] == request[1] && user.Length > 1 && user[1] == (request[2] ?? string.Empty) && (string.IsNullOrEmpty(request[3]) || (user.Length > 2 && user[2] == request[3])))
            {
                lock (sync)
                {
                    return new Session { Id = nextSession++, User = user[0] };
                }
            }
        }
        return null;
    }

    /// <summary>kVLIErrUser (-8) for an unknown user, kVLIErrPassword (-9), kVLIErrGroup (-10).</summary>
    private static string LoginError(string[] request)
    {
        string[] user = Table("users.tsv").FirstOrDefault(u => u[0] == request[1]);
        if (user == null)
        {
            return "-8";
        }
        return (user.Length > 1 && user[1] == (request[2] ?? string.Empty)) ? "-10" : "-9";
    }

    private static string[] List(IEnumerable<Dictionary<string, string>> records)
    {
        List<string> answer = new List<string> { "0" };
        answer.AddRange(records.Select(Wire.Record));
        return answer.ToArray();
    }

    private static Dictionary<string, string> PatientRecord(string[] p)
    {
        return new Dictionary<string, string>
        {
            { "GetPatientId", p[0] },
            { "GetPatientsName", p[1] },
            { "GetPatientsBirthDate", p.Length > 2 ? p[2] : "" },
            { "GetPatientsSex", p.Length > 3 ? p[3] : "" },
            { "GetStudyRelatedCount", N(Table("studies.tsv").Count(s => s[1] == p[0])) }
        };
    }

    /// <summary>
    /// A series (the study's first, or the series itself) as the record's series entry: "Series."
    /// fields, its name where GetFirstSeriesName reads it.
    /// </summary>
    private static Dictionary<string, string> SeriesEntry(Dictionary<string, string> record, string[] s)
    {
        if (s != null)
        {
            record["Series.GetSeriesUid"] = s[0];
            record["Series.GetModality"] = ModalityName(s[2]);
            record["Series.GetImageCount"] = s[6];
            record["Series.GetTimeStamp"] = s[3];
            record["Series.HasData"] = "1";
        }
        return record;
    }

    private static Volume Find(string id)
    {
        Volume volume;
        return (id != null && volumes.TryGetValue(int.Parse(id, CultureInfo.InvariantCulture), out volume)) ? volume : null;
    }

    private static Dictionary<string, string> VolumeRecord(Volume v)
    {
        return new Dictionary<string, string>
        {
            { "Id", N(v.Id) },
            { "GetWidth", N(v.Width) },
            { "GetHeight", N(v.Height) },
            { "GetDepth", N(v.Depth) },
            { "GetSliceTotal", N(v.Depth) },
            { "GetComponentCount", "1" },
            { "GetChannelCount", "1" },
            { "GetBytesPerVoxel", N(v.BytesPerVoxel) },
            { "GetBitsStored", N(v.BytesPerVoxel * 8) },
            { "GetByteSize", N(v.Voxels.Length) },
            { "GetSpacingX", N(v.SpacingX) },
            { "GetSpacingY", N(v.SpacingY) },
            { "GetSpacingZ", N(v.SpacingZ) },
            { "SpacingX", N(v.SpacingX) },
            { "SpacingY", N(v.SpacingY) },
            { "SpacingZ", N(v.SpacingZ) },
            { "GetModality", N(v.Modality) },
            { "GetLabel", v.Label ?? "" },
            { "GetStatus", "0" }
        };
    }

    private static string[] NewVolume(Session session, Volume v)
    {
        v.Id = nextVolume++;
        v.Owner = session.Id;
        volumes[v.Id] = v;
        return new[] { "0", Wire.Record(VolumeRecord(v)) };
    }

    private static string[] Handle(Session session, string[] r)
    {
        switch (r[0])
        {
            case "PING":
                return new[] { "0" };
            case "STATUS":
                return new[] { "0" };
            case "LICENSEDAYS":
                // No licence is held: the answer is kVLIErrLicense.
                return new[] { "-12" };
            case "PATIENTS":
                return List(Table("patients.tsv").Select(PatientRecord));
            case "STUDIES":
                return List(Table("studies.tsv").Where(s => string.IsNullOrEmpty(r[1]) || s[1] == r[1]).Select(s =>
                {
                    string[] patient = Table("patients.tsv").FirstOrDefault(p => p[0] == s[1]) ?? new[] { s[1], "" };
                    Dictionary<string, string> record = PatientRecord(patient);
                    record["GetStudyNumber"] = s[0];
                    record["GetStudyTime"] = s.Length > 3 ? s[2] + " " + s[3] : "";
                    record["GetStudyDescription"] = s.Length > 4 ? s[4] : "";
                    record["GetAccessionNumber"] = s.Length > 5 ? s[5] : "";
                    record["GetReferringPhysicianName"] = s.Length > 6 ? s[6] : "";
                    record["GetModalities"] = string.Join("\\", Series().Where(x => x[1] == s[0]).Select(x => ModalityName(x[2])).Distinct().ToArray());
                    return SeriesEntry(record, Series().FirstOrDefault(x => x[1] == s[0]));
                }));
            case "SERIES":
                return List(Series().Where(s => s[1] == r[1]).Select(s => SeriesEntry(new Dictionary<string, string>
                {
                    { "GetSeriesUidText", s[0] },
                    { "GetStudyNumber", s[1] },
                    { "GetModalities", ModalityName(s[2]) },
                    { "GetSeriesDescriptionText", s[3] },
                    { "GetImageCount", s[6] },
                    { "GetSeriesInstanceCount", s[6] },
                    { "GetSourceAet", r.Length > 2 ? r[2] ?? "" : "" }
                }, s)));
            case "DICOMSERVERS":
                return List(Table("dicomservers.tsv").Select(d => new Dictionary<string, string>
                {
                    { "GetSourceAet", d[0] }, { "GetProtocolName", d.Length > 1 ? d[1] : "" },
                    { "GetImageCount", "0" }, { "GetModality", d.Length > 3 ? d[3] : "" }
                }));
            case "PLUGINS":
                return List(Table("plugins.tsv").Select(p => new Dictionary<string, string>
                {
                    { "Name", p[0] }, { "Type", p.Length > 1 ? p[1] : "" }, { "Flags", p.Length > 2 ? p[2] : "1" }
                }));
            case "HL7NODES":
                return List(Table("hl7nodes.tsv").Select(h => new Dictionary<string, string>
                {
                    { "GetName", h[0] }, { "GetVendor", h.Length > 1 ? h[1] : "" }, { "GetVersion", h.Length > 2 ? h[2] : "" }, { "IsEnabled", "1" }
                }));
            case "LOADSERIES":
            {
                string[] s = Series().FirstOrDefault(x => x[0] == r[1] && (string.IsNullOrEmpty(r[2]) || x[1] == r[2]));
                if (s == null)
                {
                    return new[] { "-32" };
                }
                string path = Path.Combine(dataFolder, s[11]);
                if (!savedVoxels.ContainsKey(s[0]) && !File.Exists(path))
                {
                    return new[] { "-22" };
                }
                Volume v = new Volume
                {
                    Modality = int.Parse(s[2], CultureInfo.InvariantCulture), Label = s[3],
                    Width = int.Parse(s[4], CultureInfo.InvariantCulture), Height = int.Parse(s[5], CultureInfo.InvariantCulture),
                    Depth = int.Parse(s[6], CultureInfo.InvariantCulture), BytesPerVoxel = int.Parse(s[7], CultureInfo.InvariantCulture),
                    SpacingX = double.Parse(s[8], CultureInfo.InvariantCulture), SpacingY = double.Parse(s[9], CultureInfo.InvariantCulture),
                    SpacingZ = double.Parse(s[10], CultureInfo.InvariantCulture), Study = s[1],
                    Voxels = savedVoxels.ContainsKey(s[0]) ? (byte[])savedVoxels[s[0]].Clone() : File.ReadAllBytes(path)
                };
                if (v.Voxels.Length < v.Width * v.Height * v.Depth * v.BytesPerVoxel)
                {
                    return new[] { "-22" };
                }
                // Loads finish before the answer; each is kept as a completed task of the session.
                session.Tasks.Add(new Dictionary<string, string>
                {
                    { "Id", N(session.Tasks.Count + 1) }, { "GetTitle", s[3] }, { "GetSource", s[0] }, { "GetCategory", "VolumeLoad" },
                    { "GetLabel", "Completed" }, { "Status", "1" }, { "GetSize", N(v.Voxels.Length) }, { "GetPath", s[11] }, { "HasFlag", "1" }
                });
                string[] answer = NewVolume(session, v);
                Dictionary<string, string> record = Wire.ParseRecord(answer[1]);
                record["TaskId"] = N(session.Tasks.Count);
                return new[] { "0", Wire.Record(record) };
            }
            case "CREATEVOLUME":
            {
                Volume v = new Volume
                {
                    BytesPerVoxel = int.Parse(r[1], CultureInfo.InvariantCulture), Width = int.Parse(r[2], CultureInfo.InvariantCulture),
                    Height = int.Parse(r[3], CultureInfo.InvariantCulture), Depth = int.Parse(r[4], CultureInfo.InvariantCulture)
                };
                int size = v.Width * v.Height * v.Depth * v.BytesPerVoxel;
                if (size <= 0)
                {
                    return new[] { "-11" };
                }
                v.Voxels = (r.Length > 5 && r[5] != null) ? Convert.FromBase64String(r[5]) : new byte[size];
                return (v.Voxels.Length != size) ? new[] { "-20" } : NewVolume(session, v);
            }
            case "DUPVOLUME":
            {
                Volume v = Find(r[1]);
                if (v == null)
                {
                    return new[] { "-32" };
                }
                Volume copy = (Volume)MemberwiseCopy(v);
                copy.Voxels = (byte[])v.Voxels.Clone();
                return NewVolume(session, copy);
            }
            case "RELEASEVOLUME":
            {
                Volume v = Find(r[1]);
                if (v == null)
                {
                    return new[] { "-32" };
                }
                if (v.Owner != session.Id)
                {
                    return new[] { "-507" };
                }
                volumes.Remove(v.Id);
                return new[] { "0" };
            }
            case "SETIMAGESIZE":
            {
                int w = int.Parse(r[1], CultureInfo.InvariantCulture), h = int.Parse(r[2], CultureInfo.InvariantCulture);
                if (w <= 0 || h <= 0)
                {
                    return new[] { "-11" };
                }
                session.ImageWidth = w;
                session.ImageHeight = h;
                return new[] { "0" };
            }
            case "SETBACKGROUND":
                for (int i = 0; i < 3; i++)
                {
                    session.Background[i] = (byte)Math.Max(0, Math.Min(255, Math.Round(double.Parse(r[i + 1], CultureInfo.InvariantCulture) * 255)));
                }
                return new[] { "0" };
            case "RENDER":
            {
                Volume v = Find(r[1]);
                if (v == null)
                {
                    return new[] { "-5" };
                }
                int id = int.Parse(r[2], CultureInfo.InvariantCulture);
                session.Renders[id] = Render(session, v, new Slice(v, r[3]));
                session.LastRender = id;
                return new[] { "0" };
            }
            case "RENDERDONE":
                return new[] { session.Renders.ContainsKey(Id(session, r[1])) ? "1" : "0" };
            case "FETCH":
            {
                RenderResult result;
                if (!session.Renders.TryGetValue(Id(session, r[1]), out result))
                {
                    // Nothing rendered under this id: kVLIErrEmpty.
                    return new[] { "-31" };
                }
                return new[] { "0", N(result.Width), N(result.Height), Convert.ToBase64String(result.Rgb) };
            }
            case "VOXEL":
            {
                Volume v = Find(r[1]);
                if (v == null)
                {
                    return new[] { "-5" };
                }
                int index = new Slice(v, r[4]).Index(I(r[2]), I(r[3]));
                return (index < 0) ? new[] { "-11" } : new[] { N(v.At(index)) };
            }
            case "AUX":
                return Aux(session, r);
            case "THRESHOLD":
            case "MASKVOLUME":
            case "MASKAREA":
            case "MASKLOADED":
            case "MASKDELETE":
            case "MASKOP":
            case "ANGLE":
            case "STAT":
            {
                Volume v = Find(r[1]);
                return (v == null) ? new[] { "-5" } : Measure(v, r);
            }
            case "PICK":
            {
                // The inverse of Render's placement of the slice in the session's image.
                Volume v = Find(r[1]);
                if (v == null)
                {
                    return new[] { "-5" };
                }
                Slice s = new Slice(v, r[4]);
                s.Position = Math.Min(s.Count - 1, s.Position);
                int b, a = s.Under(session.ImageWidth, session.ImageHeight, double.Parse(r[2], CultureInfo.InvariantCulture), double.Parse(r[3], CultureInfo.InvariantCulture), out b);
                if (s.Index(a, b) < 0)
                {
                    return new[] { "-31" };
                }
                return new[] { "0" }.Concat(s.Voxel(a, b).Select(N)).ToArray();
            }
            case "SERVERSTATUS":
                return new[] { "0", N(sessionsOpen), N(volumes.Count), N(Table("patients.tsv").Count), N(Table("studies.tsv").Count), N(Series().Count), "RenderServer stand-in", Path.GetFileName(dataFolder.TrimEnd(Path.DirectorySeparatorChar)) };
            case "VOLUMEDATA":
            {
                Volume v = Find(r[1]);
                return (v == null) ? new[] { "-5" } : new[] { "0", Convert.ToBase64String(v.Voxels) };
            }
            case "LINK":
            {
                // A share link to the session's user: type, life (0 default = 1 month, 1, 2, 6, 12
                // months, 5 forever) and a random token the server keeps.
                int type = I(r[1]), life = I(r[2]);
                if (type < 1 || type > 5 || life < 0 || life > 5)
                {
                    return new[] { "-11" };
                }
                int[] months = { 1, 1, 2, 6, 12, 0 };
                string token = Guid.NewGuid().ToString("N");
                links[token] = session.User;
                string expires = (life == 5) ? "never" : DateTime.UtcNow.AddMonths(months[life]).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                return new[] { "0", string.Format(CultureInfo.InvariantCulture, "http://127.0.0.1/link/{0}?type={1}&expires={2}", token, type, expires) };
            }
            case "TASKS":
                return List(session.Tasks.Where(t => r[1] == "-1" || t["Id"] == r[1]));
            case "HIDETASKS":
                return new[] { N(session.Tasks.RemoveAll(t => (I(t["Status"]) & I(r[1])) != 0)) };
            case "AUXSTATUS":
            {
                // AuxDataStatus (0 undefined, 1 automated, 2 validated, 3 read) of the aux file
                // r[2] of series r[1]; AUX reports it back.
                string file = Path.Combine(Path.Combine(Path.Combine(dataFolder, "aux"), r[1] ?? ""), r[2] ?? "");
                if (!File.Exists(file))
                {
                    return new[] { "-31" };
                }
                if (I(r[3]) < 0 || I(r[3]) > 3)
                {
                    return new[] { "-11" };
                }
                auxStatus[file] = r[3];
                return new[] { "0" };
            }
            case "PRESET":
            {
                // A stored query: its record, with how many series hold its modality of how many.
                string[] p = Table("presets.tsv").FirstOrDefault(x => x[0] == r[1]);
                return (p == null) ? new[] { "-11" } : new[] { "0", Wire.Record(new Dictionary<string, string>
                {
                    { "GetName", p[1] }, { "GetDescription", p[2] }, { "GetPath", p[3] }, { "GetLabel", p[4] },
                    { "GetCount", N(Series().Count(s => ModalityName(s[2]) == p[5])) }, { "GetTotal", N(Series().Count) }
                }) };
            }
            case "GEOMETRYRENDER":
                // A geometry the session keeps renders with the volume's slice (the mesh is not drawn).
                return session.State.ContainsKey("geometry." + r[1]) ? Handle(session, new[] { "RENDER", r[2], "-1", r[3] }) : new[] { "-11" };
            case "CONFIG":
                // The server's configuration: its name and data folder, no automatic client
                // upgrade (kNoAutoUpgrade) and the session's image size.
                return new[] { "0", Wire.Record(new Dictionary<string, string>
                {
                    { "GetName", "RenderServer stand-in" }, { "GetDescription", Path.GetFileName(dataFolder.TrimEnd(Path.DirectorySeparatorChar)) },
                    { "GetUpgradePreference", "3" }, { "GetWidth", N(session.ImageWidth) }, { "GetHeight", N(session.ImageHeight) }
                }) };
            case "SLICE":
            {
                // The slice slicer r[2] names (position -1: the middle one), voxel for pixel, grey as a render draws it.
                Volume v = Find(r[1]);
                Slice s = (v == null) ? null : new Slice(v, r[2]);
                RenderResult slice = (s == null) ? null : Render(new Session { ImageWidth = s.Width, ImageHeight = s.Height }, v, s);
                return (slice == null) ? new[] { "-5" } : new[] { "0", N(slice.Width), N(slice.Height), Convert.ToBase64String(slice.Rgb) };
            }
            case "BLEND":
            {
                // A new volume of (100 - r[3])% of r[1]'s voxels and r[3]% of r[2]'s.
                Volume a = Find(r[1]), b = Find(r[2]);
                if (a == null || b == null || a.Voxels.Length != b.Voxels.Length || a.BytesPerVoxel != b.BytesPerVoxel)
                {
                    return new[] { (a == null || b == null) ? "-5" : "-11" };
                }
                Volume blend = (Volume)MemberwiseCopy(a);
                blend.Voxels = new byte[a.Voxels.Length];
                for (int i = 0; i < a.Voxels.Length / a.BytesPerVoxel; i++)
                {
                    byte[] value = BitConverter.GetBytes((short)((a.Get(i, 0, 0) * (100 - I(r[3])) + b.Get(i, 0, 0) * I(r[3])) / 100));
                    Buffer.BlockCopy(value, 0, blend.Voxels, i * a.BytesPerVoxel, a.BytesPerVoxel);
                }
                return NewVolume(session, blend);
            }
            default:
                return Edit(session, r);
        }
    }

    private static int I(string text)
    {
        return int.Parse(text, CultureInfo.InvariantCulture);
    }

    private static double[] Values(string text)
    {
        return text.Split(' ').Select(t => double.Parse(t, CultureInfo.InvariantCulture)).ToArray();
    }

    private static bool Inside(double[] p, int count, int shape, double x, double y)
    {
        if (shape == 0)
        {
            return x >= Math.Min(p[0], p[2]) && x <= Math.Max(p[0], p[2]) && y >= Math.Min(p[1], p[3]) && y <= Math.Max(p[1], p[3]);
        }
        bool inside = false;
        for (int i = 0, j = count - 1; i < count; j = i++)
        {
            if ((p[2 * i + 1] > y) != (p[2 * j + 1] > y) && x < (p[2 * j] - p[2 * i]) * (y - p[2 * i + 1]) / (p[2 * j + 1] - p[2 * i + 1]) + p[2 * i])
            {
                inside = !inside;
            }
        }
        return inside;
    }

    /// <summary>Masks (voxel sets by object id) and measurements on a volume.</summary>
    private static string[] Measure(Volume v, string[] r)
    {
        int plane = v.Width * v.Height;
        bool[] mask;
        switch (r[0])
        {
            case "THRESHOLD":
            {
                int id = I(r[2]), op = I(r[3]), t1 = I(r[4]), t2 = I(r[5]);
                int zMin = Math.Max(0, I(r[6])), zMax = Math.Min(v.Depth - 1, I(r[7]) < 0 ? v.Depth - 1 : I(r[7])), step = Math.Max(1, I(r[8]));
                if (!v.Masks.TryGetValue(id, out mask) || I(r[9]) != 0)
                {
                    mask = v.NewMask(id);
                }
                for (int z = zMin; z <= zMax; z += step)
                {
                    for (int i = 0; i < plane; i++)
                    {
                        int value = v.Get(i % v.Width, i / v.Width, z);
                        bool hit = op == 0 ? value > t1 : op == 1 ? value < t1 : op == 2 ? value >= t1 && value <= t2 : value < t1 || value > t2;
                        mask[z * plane + i] |= hit;
                    }
                }
                return new[] { "0" };
            }
            case "MASKLOADED":
                return new[] { v.Masks.ContainsKey(I(r[2])) ? "1" : "0" };
            case "MASKDELETE":
                v.MaskUuids.Remove(I(r[2]));
                v.MaskFlags.Remove(I(r[2]));
                return new[] { v.Masks.Remove(I(r[2])) ? "0" : "-11" };
            case "MASKVOLUME":
                return v.Masks.TryGetValue(I(r[2]), out mask) ? new[] { "0", N(mask.Count(b => b) * v.SpacingX * v.SpacingY * v.SpacingZ) } : new[] { "-11" };
            case "MASKAREA":
            {
                Slice s = new Slice(v, r[3]);
                if (!v.Masks.TryGetValue(I(r[2]), out mask) || s.Position < 0 || s.Position >= s.Count)
                {
                    return new[] { "-11" };
                }
                int count = 0;
                for (int i = 0; i < s.Width * s.Height; i++)
                {
                    count += mask[s.Index(i % s.Width, i / s.Width)] ? 1 : 0;
                }
                return new[] { "0", N(count * s.Area) };
            }
            case "MASKOP":
            {
                // VLIMaskOperation: 64 clear, 128 reverse, 256 copy, 512 xor, 1024 and, 2048 or,
                // 4096 minus, 8192 nand; 0x10000 reverses the destination first.
                int what = I(r[2]);
                bool[] source;
                if (!v.Masks.TryGetValue(I(r[3]), out source))
                {
                    return new[] { "-11" };
                }
                bool[] target;
                if (!v.Masks.TryGetValue(I(r[4]), out target))
                {
                    target = v.NewMask(I(r[4]));
                }
                int flags;
                v.MaskFlags.TryGetValue(I(r[4]), out flags);
                if (((what & 64) != 0 && (flags & NonClearable) != 0) || ((what & 0xFFFF) == 128 && (flags & NonReversable) != 0))
                {
                    return new[] { "-16" };
                }
                if ((what & 0xFFFF) == 256)
                {
                    v.MaskUuids[I(r[4])] = (r.Length > 5 && r[5] == "1") ? Guid.NewGuid().ToString() : v.MaskUuids[I(r[3])];
                }
                bool[] src = (bool[])source.Clone();
                for (int i = 0; i < target.Length; i++)
                {
                    bool d = ((what & 0x10000) != 0) ? !target[i] : target[i];
                    switch (what & 0xFFFF)
                    {
                        case 64: d = false; break;
                        case 64 | 128: d = true; break;
                        case 128: d = !src[i]; break;
                        case 256: d = src[i]; break;
                        case 512: d = d ^ src[i]; break;
                        case 1024: d = d && src[i]; break;
                        case 2048: d = d || src[i]; break;
                        case 4096: d = d && !src[i]; break;
                        case 8192: d = !(d && src[i]); break;
                        default: return new[] { "-11" };
                    }
                    target[i] = d;
                }
                return new[] { "0" };
            }
            case "ANGLE":
            {
                double[] p = Values(r[2]);
                double ax = (p[0] - p[2]) * v.SpacingX, ay = (p[1] - p[3]) * v.SpacingY, bx = (p[4] - p[2]) * v.SpacingX, by = (p[5] - p[3]) * v.SpacingY;
                double la = Math.Sqrt(ax * ax + ay * ay), lb = Math.Sqrt(bx * bx + by * by);
                if (la == 0 || lb == 0)
                {
                    return new[] { "-11" };
                }
                return new[] { "0", N(Math.Acos(Math.Max(-1, Math.Min(1, (ax * bx + ay * by) / (la * lb)))) * 180.0 / Math.PI) };
            }
            default:
            {
                Slice s = new Slice(v, r[2]);
                int z = s.Position, shape = I(r[3]);
                double[] p = Values(r[4]);
                if (z < 0 || z >= s.Count || (shape == 0 ? p.Length < 4 : p.Length < 6))
                {
                    return new[] { "-11" };
                }
                // A slab: the slices above and below the slicer's (r[5], r[6]) count too.
                int zFirst = Math.Max(0, z - (r.Length > 6 ? I(r[6]) : 0)), zLast = Math.Min(s.Count - 1, z + (r.Length > 5 ? I(r[5]) : 0));
                List<int> values = new List<int>();
                double cx = 0, cy = 0, cz = 0;
                for (int slice = zFirst; slice <= zLast; slice++)
                {
                    s.Position = slice;
                    for (int y = 0; y < s.Height; y++)
                    {
                        for (int x = 0; x < s.Width; x++)
                        {
                            if (Inside(p, p.Length / 2, shape, x, y))
                            {
                                values.Add(v.At(s.Index(x, y)));
                                cx += x;
                                cy += y;
                                cz += slice;
                            }
                        }
                    }
                }
                if (values.Count == 0)
                {
                    return new[] { "-31" };
                }
                double mean = values.Average();
                double sd = Math.Sqrt(values.Sum(x => (x - mean) * (x - mean)) / values.Count);
                return new[] { "0", string.Join(" ", new[] { values.Min(), values.Max(), mean, sd, values.Count * s.Area / (zLast - zFirst + 1), values.Sum(x => (double)x), values.Count, cx / values.Count, cy / values.Count, cz / values.Count }.Select(x => N(Convert.ToDouble(x))).ToArray()) };
            }
        }
    }

    private static int Id(Session session, string text)
    {
        int id = int.Parse(text, CultureInfo.InvariantCulture);
        return (id == 0 || id == -1) ? session.LastRender : id;
    }

    private static object MemberwiseCopy(Volume v)
    {
        return new Volume
        {
            Width = v.Width, Height = v.Height, Depth = v.Depth, BytesPerVoxel = v.BytesPerVoxel, SpacingX = v.SpacingX,
            SpacingY = v.SpacingY, SpacingZ = v.SpacingZ, Modality = v.Modality, Label = v.Label, Study = v.Study
        };
    }

    private static string ModalityName(string code)
    {
        string[] names = { "OT", "CT", "MR", "XA", "XF", "US", "CR", "DR", "SC", "OT", "RF", "DX", "PT", "NM", "MG", "PX", "", "IO" };
        int value;
        return (int.TryParse(code, out value) && value >= 0 && value < names.Length) ? names[value] : code;
    }

    /// <summary>
    /// The slice scaled (nearest voxel, aspect kept, zoomed by the slicer's scale, centred) into the
    /// session's image size, grey from the volume's value range; the rest is the background colour.
    /// </summary>
    private static RenderResult Render(Session session, Volume v, Slice s)
    {
        int w = session.ImageWidth, h = session.ImageHeight;
        byte[] rgb = new byte[w * h * 3];
        for (int i = 0; i < w * h; i++)
        {
            Buffer.BlockCopy(session.Background, 0, rgb, i * 3, 3);
        }
        s.Position = Math.Max(0, Math.Min(s.Count - 1, s.Position));
        int min = int.MaxValue, max = int.MinValue;
        for (int i = 0; i < s.Width * s.Height; i++)
        {
            int value = v.At(s.Index(i % s.Width, i / s.Width));
            min = Math.Min(min, value);
            max = Math.Max(max, value);
        }
        for (int y = 0; y < h; y++)
        {
            for (int x = 0; x < w; x++)
            {
                int b, index = s.Index(s.Under(w, h, x, y, out b), b);
                if (index >= 0)
                {
                    int value = v.At(index);
                    byte grey = (byte)((max > min) ? (value - min) * 255 / (max - min) : 0);
                    int at = (y * w + x) * 3;
                    rgb[at] = rgb[at + 1] = rgb[at + 2] = grey;
                }
            }
        }
        return new RenderResult { Width = w, Height = h, Rgb = rgb };
    }

    /// <summary>
    /// Aux file number r[3] (or the file named r[4]) of series r[2]: its record and its bytes as a
    /// one-row 8-bit volume. kVLIErrEmpty (-31) when the series has no such file.
    /// </summary>
    private static string[] Aux(Session session, string[] r)
    {
        string folder = Path.Combine(Path.Combine(dataFolder, "aux"), r[2] ?? "");
        string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).ToArray() : new string[0];
        int level = int.Parse(r[3], CultureInfo.InvariantCulture);
        string file = (r.Length > 4 && r[4] != null) ? files.FirstOrDefault(f => Path.GetFileName(f) == r[4]) : (level >= 0 && level < files.Length ? files[level] : null);
        if (file == null)
        {
            return new[] { "-31" };
        }
        string[] series = Table("series.tsv").FirstOrDefault(s => s[0] == r[2]);
        string[] study = (series == null) ? null : Table("studies.tsv").FirstOrDefault(s => s[0] == series[1]);
        FileInfo info = new FileInfo(file);
        Dictionary<string, string> record = new Dictionary<string, string>
        {
            { "GetAuxCount", N(files.Length) },
            { "GetRecordCount", N(files.Length) },
            { "GetIndex", N(Array.IndexOf(files, file)) },
            { "GetTitle", info.Name },
            { "GetPath", file },
            { "GetLabel", Path.GetFileNameWithoutExtension(file) },
            { "GetDescription", info.Extension.TrimStart('.') },
            { "GetOwner", session.User },
            { "GetSize", N((int)info.Length) },
            { "GetRawSize", N((int)info.Length) },
            { "GetSeries", r[2] },
            { "GetStudy", (series != null) ? series[1] : (r[1] ?? "") },
            { "GetPatient", (study != null) ? study[1] : "" },
            { "GetDetail", info.LastWriteTimeUtc.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) },
            { "IsReady", "1" },
            { "SetAuxStatus", auxStatus.ContainsKey(file) ? auxStatus[file] : "0" }
        };
        byte[] bytes = File.ReadAllBytes(file);
        Volume v = new Volume { Width = Math.Max(1, bytes.Length), Height = 1, Depth = 1, BytesPerVoxel = 1, Label = info.Name, Voxels = bytes.Length == 0 ? new byte[1] : bytes };
        return new[] { "0", Wire.Record(record), NewVolume(session, v)[1] };
    }
}
