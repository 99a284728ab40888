// Stand-in for the render/database server (continues RenderServer.cs): mask objects loaded from
// label voxels, their flags and UUIDs, mask copies between volumes, segmentation into connected
// components, dilate and erode by a radius in millimetres, disjoin along cut triangles, slice
// subtraction, volumes saved into the catalogue (kept while the server runs), the view state a
// session sets (kept and read back, not rendered) and geometries. Voxel coordinates throughout.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

internal sealed partial class Volume
{
    public bool[] NewMask(int id)
    {
        bool[] mask = new bool[Width * Height * Depth];
        Masks[id] = mask;
        MaskUuids[id] = Guid.NewGuid().ToString();
        return mask;
    }

    public int At(int index)
    {
        return (BytesPerVoxel == 2) ? BitConverter.ToInt16(Voxels, index * 2) : Voxels[index];
    }

    /// <summary>Stores value, clamped to the voxel type's range.</summary>
    public void Set(int index, int value)
    {
        if (BytesPerVoxel == 2)
        {
            short s = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, value));
            Voxels[index * 2] = (byte)s;
            Voxels[index * 2 + 1] = (byte)(s >> 8);
        }
        else
        {
            Voxels[index] = (byte)Math.Max(0, Math.Min(255, value));
        }
    }

    /// <summary>The index of voxel (x, y, z), or -1 outside the volume.</summary>
    public int Index(int x, int y, int z)
    {
        return (x < 0 || y < 0 || z < 0 || x >= Width || y >= Height || z >= Depth) ? -1 : (z * Height + y) * Width + x;
    }

    /// <summary>An empty volume of this one's size and spacing with the given voxel size.</summary>
    public Volume Like(int bytesPerVoxel, int depth, string label)
    {
        return new Volume
        {
            Width = Width, Height = Height, Depth = depth, BytesPerVoxel = bytesPerVoxel, SpacingX = SpacingX, SpacingY = SpacingY,
            SpacingZ = SpacingZ, Modality = Modality, Label = label, Study = Study, Voxels = new byte[Width * Height * depth * bytesPerVoxel]
        };
    }
}

internal static partial class RenderServer
{
    /// <summary>Mask flag bits beside the caller's 16 option bits.</summary>
    private const int NonClearable = 0x10000, NonReversable = 0x20000;

    private static readonly List<string[]> savedSeries = new List<string[]>();
    private static readonly Dictionary<string, byte[]> savedVoxels = new Dictionary<string, byte[]>();
    private static readonly Dictionary<string, byte[]> pluginData = new Dictionary<string, byte[]>();
    private static int nextGeometry = 1;

    /// <summary>The catalogue's series and those saved since the server started.</summary>
    private static List<string[]> Series()
    {
        List<string[]> rows = Table("series.tsv");
        rows.AddRange(savedSeries);
        return rows;
    }

    private static double[] Numbers(string text)
    {
        return string.IsNullOrEmpty(text) ? new double[0] : Values(text);
    }

    private static string[] Edit(Session session, string[] r)
    {
        switch (r[0])
        {
            case "SET":
                session.State[r[1]] = r[2];
                return new[] { "0" };
            case "GET":
            {
                string value;
                return session.State.TryGetValue(r[1], out value) ? new[] { "0", value } : new[] { "-31" };
            }
            case "UNSET":
                return new[] { session.State.Remove(r[1]) ? "0" : "-11" };
            case "KEYS":
                return new[] { "0" }.Concat(session.State.Keys.Where(k => k.StartsWith(r[1], StringComparison.Ordinal)).OrderBy(k => k, StringComparer.Ordinal)).ToArray();
            case "GEOMETRY":
            {
                // A triangle mesh of r[1] vertices and r[2] triangles, kept by id (not drawn).
                if (I(r[1]) <= 0 || I(r[2]) <= 0)
                {
                    return new[] { "-11" };
                }
                int id = nextGeometry++;
                session.State["geometry." + N(id)] = r[1] + " " + r[2] + " 0";
                return new[] { "0", N(id) };
            }
            case "GEOMETRYLOAD":
            {
                string[] ids = (r[2] ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (ids.Any(id => !session.State.ContainsKey("geometry." + id)))
                {
                    return new[] { "-11" };
                }
                foreach (string id in ids)
                {
                    string[] mesh = session.State["geometry." + id].Split(' ');
                    session.State["geometry." + id] = mesh[0] + " " + mesh[1] + " " + r[1];
                }
                return new[] { "0" };
            }
            case "SUBTRACT":
                return Subtract(session, r);
            case "TOKEN":
            {
                // The session's access token, made on first request.
                string token;
                if (!session.State.TryGetValue("AccessToken", out token))
                {
                    token = Guid.NewGuid().ToString("N");
                    session.State["AccessToken"] = token;
                }
                return new[] { "0", token };
            }
            case "ENDTASK":
                return new[] { session.Tasks.RemoveAll(t => t["Id"] == r[1]) != 0 ? "0" : "-11" };
            case "SAVEPLUGINDATA":
            {
                // Plug-in r[1]'s data r[3] (base64, none: empty) kept under the name r[2] while the
                // server runs; the record names the plug-in by its row of plugins.tsv.
                if (string.IsNullOrEmpty(r[2]))
                {
                    return new[] { "-11" };
                }
                byte[] data = (r[3] == null) ? new byte[0] : Convert.FromBase64String(r[3]);
                pluginData[r[1] + "/" + r[2]] = data;
                List<string[]> plugins = Table("plugins.tsv");
                int plugin = I(r[1]);
                return new[]
                {
                    "0", Wire.Record(new Dictionary<string, string>
                    {
                        { "GetName", r[2] }, { "GetDescription", (plugin >= 0 && plugin < plugins.Count) ? plugins[plugin][0] : "" },
                        { "GetWidth", N(data.Length) }, { "GetHeight", "1" }
                    })
                };
            }
            case "STATUSEX":
            {
                // The server's figures as named entries.
                Func<string, string, double, string, string> entry = (name, category, value, unit) => Wire.Record(new Dictionary<string, string>
                {
                    { "GetName", name }, { "GetCategory", category }, { "GetValue", N(value) }, { "GetCount", N((int)value) }, { "GetUnit", unit }
                });
                return new[]
                {
                    "0", entry("Sessions", "Server", sessionsOpen, ""), entry("Volumes", "Server", volumes.Count, ""),
                    entry("Voxel memory", "Server", volumes.Values.Sum(v => (double)v.Voxels.Length) / 1024, "KB"),
                    entry("Patients", "Database", Table("patients.tsv").Count, ""), entry("Studies", "Database", Table("studies.tsv").Count, ""),
                    entry("Series", "Database", Series().Count, "")
                };
            }
            case "COREDUMP":
                // The trace goes to the server's log (its standard output).
                Console.WriteLine("Trace for session {0} ({1}):{2}{3}", session.Id, session.User, Environment.NewLine, Environment.StackTrace);
                return new[] { "0" };
            case "DEVICEID":
                // The device identifier belongs to a licence, and none is held.
                return new[] { "-12" };
            case "LOADMASK":
            case "MASKFLAGS":
            case "MASKUUID":
            case "COPYMASK":
            case "SEGMENT":
            case "DILATE":
            case "ERODE":
            case "DISJOIN":
            case "SAVEVOLUME":
            {
                Volume v = Find(r[1]);
                return (v == null) ? new[] { "-5" } : EditVolume(session, v, r);
            }
            default:
                return new[] { "-29" };
        }
    }

    private static string[] EditVolume(Session session, Volume v, string[] r)
    {
        int count = v.Width * v.Height * v.Depth;
        bool[] mask;
        switch (r[0])
        {
            case "LOADMASK":
            {
                // Mask objects from label voxels: object id gets the voxels whose value is its
                // number (pairs "id:number"); r[2] = 1 adds to a loaded object instead.
                string[] pairs = (r[3] ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (pairs.Length == 0)
                {
                    return new[] { "-11" };
                }
                foreach (string pair in pairs)
                {
                    int id = I(pair.Split(':')[0]), number = I(pair.Split(':')[1]);
                    if (r[2] != "1" || !v.Masks.TryGetValue(id, out mask))
                    {
                        mask = v.NewMask(id);
                    }
                    for (int i = 0; i < count; i++)
                    {
                        mask[i] |= v.At(i) == number;
                    }
                }
                return new[] { "0" };
            }
            case "MASKFLAGS":
            {
                // r[2] 1 sets, 0 clears the bits r[3] on the objects r[4] (none named: all).
                List<int> ids = string.IsNullOrEmpty(r[4]) ? v.Masks.Keys.ToList() : r[4].Split(' ').Select(I).ToList();
                if (ids.Any(id => !v.Masks.ContainsKey(id)))
                {
                    return new[] { "-11" };
                }
                foreach (int id in ids)
                {
                    int flags;
                    v.MaskFlags.TryGetValue(id, out flags);
                    v.MaskFlags[id] = (r[2] == "1") ? flags | I(r[3]) : flags & ~I(r[3]);
                }
                return new[] { "0" };
            }
            case "MASKUUID":
            {
                string uuid;
                return v.MaskUuids.TryGetValue(I(r[2]), out uuid) ? new[] { "0", uuid } : new[] { "-11" };
            }
            case "COPYMASK":
            {
                // Object r[2] of this volume into object r[4] of volume r[3], moved by r[5] voxels;
                // r[6] = 1 copies the complement.
                Volume w = Find(r[3]);
                if (w == null)
                {
                    return new[] { "-5" };
                }
                if (!v.Masks.TryGetValue(I(r[2]), out mask))
                {
                    return new[] { "-11" };
                }
                double[] shift = Numbers(r[5]);
                int dx = (int)Math.Round(shift[0]), dy = (int)Math.Round(shift[1]), dz = (int)Math.Round(shift[2]);
                bool reverse = r[6] == "1";
                bool[] target;
                if (!w.Masks.TryGetValue(I(r[4]), out target))
                {
                    target = w.NewMask(I(r[4]));
                }
                for (int z = 0; z < w.Depth; z++)
                {
                    for (int y = 0; y < w.Height; y++)
                    {
                        for (int x = 0; x < w.Width; x++)
                        {
                            int from = v.Index(x - dx, y - dy, z - dz);
                            target[w.Index(x, y, z)] = (from >= 0 && mask[from]) != reverse;
                        }
                    }
                }
                return new[] { "0" };
            }
            case "SEGMENT":
            {
                // The connected parts (6-neighbours) of mask object r[2] (r[3] = 0: of the voxels
                // outside it), numbered 1, 2, ... in an 8-bit volume.
                if (!v.Masks.TryGetValue(I(r[2]), out mask))
                {
                    return new[] { "-11" };
                }
                bool inside = r[3] != "0";
                Volume labels = v.Like(1, v.Depth, "Segments");
                int parts = 0;
                for (int i = 0; i < count; i++)
                {
                    if (mask[i] == inside && labels.Voxels[i] == 0)
                    {
                        if (++parts > 255)
                        {
                            return new[] { "-19" };
                        }
                        byte part = (byte)parts;
                        Fill(v, i, j => mask[j] == inside && labels.Voxels[j] == 0, j => labels.Voxels[j] = part);
                    }
                }
                return NewVolume(session, labels);
            }
            case "DILATE":
            case "ERODE":
            {
                // Segment r[3] (the voxels of that value) grown over, or shrunk from, every voxel
                // within r[2] millimetres.
                double radius = double.Parse(r[2], CultureInfo.InvariantCulture);
                int segment = I(r[3]);
                if (radius < 0)
                {
                    return new[] { "-11" };
                }
                List<int[]> ball = new List<int[]>();
                int rx = (int)(radius / v.SpacingX), ry = (int)(radius / v.SpacingY), rz = (int)(radius / v.SpacingZ);
                for (int dz = -rz; dz <= rz; dz++)
                {
                    for (int dy = -ry; dy <= ry; dy++)
                    {
                        for (int dx = -rx; dx <= rx; dx++)
                        {
                            double x = dx * v.SpacingX, y = dy * v.SpacingY, z = dz * v.SpacingZ;
                            if (x * x + y * y + z * z <= radius * radius)
                            {
                                ball.Add(new[] { dx, dy, dz });
                            }
                        }
                    }
                }
                bool dilate = r[0] == "DILATE";
                Volume result = v.Like(v.BytesPerVoxel, v.Depth, dilate ? "Dilated" : "Eroded");
                result.Voxels = (byte[])v.Voxels.Clone();
                for (int z = 0; z < v.Depth; z++)
                {
                    for (int y = 0; y < v.Height; y++)
                    {
                        for (int x = 0; x < v.Width; x++)
                        {
                            int i = v.Index(x, y, z);
                            if (v.At(i) != segment)
                            {
                                continue;
                            }
                            foreach (int[] d in ball)
                            {
                                int j = v.Index(x + d[0], y + d[1], z + d[2]);
                                if (j >= 0 && v.At(j) != segment)
                                {
                                    result.Set(dilate ? j : i, dilate ? segment : 0);
                                }
                            }
                        }
                    }
                }
                return NewVolume(session, result);
            }
            case "DISJOIN":
            {
                // Mask object r[2] cut along the triangles r[4] (three corners each): the part
                // that holds the seed r[3], as 1s in an 8-bit volume.
                if (!v.Masks.TryGetValue(I(r[2]), out mask))
                {
                    return new[] { "-11" };
                }
                bool[] cut = (bool[])mask.Clone();
                double[] t = Numbers(r[4]);
                for (int k = 0; k + 9 <= t.Length; k += 9)
                {
                    double edge = 0;
                    for (int e = 0; e < 3; e++)
                    {
                        int a = k + 3 * e, b = k + 3 * ((e + 1) % 3);
                        edge = Math.Max(edge, Math.Sqrt(Math.Pow(t[a] - t[b], 2) + Math.Pow(t[a + 1] - t[b + 1], 2) + Math.Pow(t[a + 2] - t[b + 2], 2)));
                    }
                    int n = (int)Math.Ceiling(edge * 2) + 1;
                    for (int i = 0; i <= n; i++)
                    {
                        for (int j = 0; i + j <= n; j++)
                        {
                            double[] p = new double[3];
                            for (int c = 0; c < 3; c++)
                            {
                                p[c] = t[k + c] + (t[k + 3 + c] - t[k + c]) * i / n + (t[k + 6 + c] - t[k + c]) * j / n;
                            }
                            int at = v.Index((int)Math.Round(p[0]), (int)Math.Round(p[1]), (int)Math.Round(p[2]));
                            if (at >= 0)
                            {
                                cut[at] = false;
                            }
                        }
                    }
                }
                double[] seed = Numbers(r[3]);
                int start = v.Index((int)Math.Round(seed[0]), (int)Math.Round(seed[1]), (int)Math.Round(seed[2]));
                if (start < 0 || !cut[start])
                {
                    return new[] { "-31" };
                }
                Volume part = v.Like(1, v.Depth, "Disjoined");
                Fill(v, start, j => cut[j] && part.Voxels[j] == 0, j => part.Voxels[j] = 1);
                return NewVolume(session, part);
            }
            default:
            {
                // SAVEVOLUME: a new series of the volume's study with a copy of its voxels.
                if (v.Study == null)
                {
                    return new[] { "-11" };
                }
                string uid = "2.25." + BitConverter.ToUInt64(Guid.NewGuid().ToByteArray(), 0).ToString(CultureInfo.InvariantCulture);
                savedSeries.Add(new[]
                {
                    uid, v.Study, N(v.Modality), "Saved " + v.Label, N(v.Width), N(v.Height), N(v.Depth), N(v.BytesPerVoxel),
                    N(v.SpacingX), N(v.SpacingY), N(v.SpacingZ), ""
                });
                savedVoxels[uid] = (byte[])v.Voxels.Clone();
                return new[] { "0", uid };
            }
        }
    }

    /// <summary>Visits the voxels 6-connected to start for which member holds.</summary>
    private static void Fill(Volume v, int start, Func<int, bool> member, Action<int> visit)
    {
        Queue<int> queue = new Queue<int>();
        visit(start);
        queue.Enqueue(start);
        int plane = v.Width * v.Height;
        while (queue.Count != 0)
        {
            int i = queue.Dequeue();
            int x = i % v.Width, y = i / v.Width % v.Height, z = i / plane;
            foreach (int j in new[] { v.Index(x - 1, y, z), v.Index(x + 1, y, z), v.Index(x, y - 1, z), v.Index(x, y + 1, z), v.Index(x, y, z - 1), v.Index(x, y, z + 1) })
            {
                if (j >= 0 && member(j))
                {
                    visit(j);
                    queue.Enqueue(j);
                }
            }
        }
    }

    /// <summary>
    /// Slice r[4] of volume r[3] minus slice r[2] of volume r[1] as a one-slice volume. Option
    /// r[5]: 1 halves the difference (8-bit: offset by 255 first), 2 clamps it at 0, 4096 also
    /// saves the result as a series.
    /// </summary>
    private static string[] Subtract(Session session, string[] r)
    {
        Volume a = Find(r[1]), b = Find(r[3]);
        if (a == null || b == null)
        {
            return new[] { "-5" };
        }
        int za = I(r[2]), zb = I(r[4]), option = I(r[5]);
        if (a.Width != b.Width || a.Height != b.Height || za < 0 || za >= a.Depth || zb < 0 || zb >= b.Depth)
        {
            return new[] { "-11" };
        }
        Volume d = b.Like(Math.Max(a.BytesPerVoxel, b.BytesPerVoxel), 1, "Subtraction");
        int plane = b.Width * b.Height;
        for (int i = 0; i < plane; i++)
        {
            int diff = b.At(zb * plane + i) - a.At(za * plane + i);
            if ((option & 1) != 0)
            {
                diff = (diff + (d.BytesPerVoxel == 1 ? 255 : 0)) / 2;
            }
            else if ((option & 2) != 0)
            {
                diff = Math.Max(0, diff);
            }
            d.Set(i, diff);
        }
        if ((option & 4096) != 0)
        {
            string[] saved = EditVolume(session, d, new[] { "SAVEVOLUME" });
            if (saved[0] != "0")
            {
                return saved;
            }
        }
        return NewVolume(session, d);
    }
}
