// Stand-in for the native client of the render/database server: the view and rendering state a
// login sets (window level, zoom, pan, matrices, lookup tables, blend mode, precision, filters,
// image options, crop, classifier, cut planes, geometries). The server stand-in keeps it per
// session and gives it back; its renderer does not use it. Also the native matrix, crop and cut
// plane records those requests carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

internal static partial class Module1
{
    /// <summary>
    /// Turns each view and rendering setting into a SET request on the login's server link, with
    /// the values joined by spaces as invariant-culture text, and reads settings back with GET,
    /// falling back to a given default when the server has none. Cut planes are stored under
    /// "CutPlane.&lt;id&gt;", and a separate ".added" key records which planes have been added. The
    /// five render overloads and Abort do not use their frame, depth, range or settings arguments:
    /// each render call sends a RENDER request with the volume and id, and Abort sends a PING.
    /// Matrix, crop, cut plane and geometry records are filled in native memory so that later
    /// requests can carry them.
    /// </summary>
    private static unsafe int SetState(nvli.VLIContext* context, string name, params object[] values)
    {
        string[] texts = new string[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            texts[i] = Convert.ToString(values[i], CultureInfo.InvariantCulture);
        }
        return Ask(context, "SET", name, string.Join(" ", texts));
    }

    /// <summary>A state value the login set, or fallback when it set none.</summary>
    private static unsafe int GetState(nvli.VLIContext* context, string name, int fallback)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return -500;
        }
        string[] answer = link.Call("GET", name);
        return (Code(answer) < 0) ? fallback : int.Parse(answer[1], CultureInfo.InvariantCulture);
    }

    private static unsafe string Matrix(NativeMatrix4x4* matrix)
    {
        double* m = (double*)matrix;
        StringBuilder text = new StringBuilder();
        for (int i = 0; i < 16; i++)
        {
            text.Append(i == 0 ? "" : " ").Append(Text(m[i]));
        }
        return text.ToString();
    }

    /// <summary>SetWindowLevel(width, level, 4): the width must be positive.</summary>
    internal static unsafe int a(nvli.VLIContext* context, int width, int level, int option)
    {
        return (width <= 0) ? -11 : SetState(context, "WindowLevel", width, level);
    }

    internal static unsafe int a(nvli.VLIContext* context, NativeCropBox* crop) { return SetState(context, "Crop", NativeRecords.Dump(crop)); }
    internal static unsafe int a(nvli.VLIContext* context, nvli.VLIBlendMode mode) { return SetState(context, "BlendMode", (int)mode); }
    internal static unsafe int ael(nvli.VLIContext* context) { return GetState(context, "BlendMode", 0); }
    internal static unsafe int e(nvli.VLIContext* context, int bitsPerPixel) { return (bitsPerPixel <= 0) ? -11 : SetState(context, "Precision", bitsPerPixel); }

    /// <summary>GetPrecision: 8 bits per pixel until set (the RGB24 images Fetch gives).</summary>
    internal static unsafe int aek(nvli.VLIContext* context) { return GetState(context, "Precision", 8); }
    internal static unsafe int f(nvli.VLIContext* context, int quality) { return SetState(context, "RenderQuality", quality); }
    internal static unsafe int g(nvli.VLIContext* context, int yesNo) { return SetState(context, "OriginalOrientation", yesNo); }
    internal static unsafe int aej(nvli.VLIContext* context) { return GetState(context, "OriginalOrientation", 0); }
    internal static unsafe int b(nvli.VLIContext* context, int filter, int strength)
    {
        int result = SetState(context, "ImageFilterStrength", strength);
        return (result < 0) ? result : SetState(context, "ImageFilter", filter);
    }

    internal static unsafe int aei(nvli.VLIContext* context) { return GetState(context, "ImageFilter", 0); }
    internal static unsafe int h(nvli.VLIContext* context, int type) { return SetState(context, "ImageType", type); }
    internal static unsafe int c(nvli.VLIContext* context, int method, int quality) { return SetState(context, "Compression", method, quality); }
    internal static unsafe int a(nvli.VLIContext* context, FeatureTableHandle* table) { return SetState(context, "LookupTable", NativeRecords.Dump(table)); }
    internal static unsafe int b(nvli.VLIContext* context, FeatureTableHandle* table) { return SetState(context, "MaskLookupTable", NativeRecords.Dump(table)); }
    internal static unsafe int a(nvli.VLIContext* context, int segment, RenderHandle* template) { return SetState(context, "SegmentLookupTable." + Text(segment), NativeRecords.Dump(template)); }

    /// <summary>LoadDefaultLookupTable: drops the lookup table the login set.</summary>
    internal static unsafe int c(nvli.VLIContext* context)
    {
        Ask(context, "UNSET", "LookupTable");
        return Ask(context, "PING");
    }

    internal static unsafe int a(nvli.VLIContext* context, float transparency) { return SetState(context, "Transparency", transparency); }
    internal static unsafe int aen(nvli.VLIContext* context, RenderOptionsHandle* option) { return SetState(context, "ImageOption", NativeRecords.Dump(option)); }

    /// <summary>GetImageOption: the option record last set (kVLIErrEmpty when none was).</summary>
    internal static unsafe int a(nvli.VLIContext* context, RenderOptionsHandle* option)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return -500;
        }
        string[] answer = link.Call("GET", "ImageOption");
        if (Code(answer) >= 0)
        {
            NativeRecords.Fill(option, Wire.ParseRecord(answer[1]));
        }
        return Code(answer);
    }

    internal static unsafe int b(nvli.VLIContext* context, double diffuse, double specular, double emissive, double shininess) { return SetState(context, "Reflection", diffuse, specular, emissive, shininess); }
    internal static unsafe int aea(nvli.VLIContext* context, NativeMatrix4x4* view) { return SetState(context, "ViewMatrix", Matrix(view)); }
    internal static unsafe int b(nvli.VLIContext* context, NativeMatrix4x4* projection) { return SetState(context, "ProjectionMatrix", Matrix(projection)); }

    /// <summary>SetOrtho: an orthographic projection replaces the projection matrix.</summary>
    internal static unsafe int i(nvli.VLIContext* context) { return SetState(context, "ProjectionMatrix", "ortho"); }

    /// <summary>SetZoom: both factors must be positive.</summary>
    internal static unsafe int a(nvli.VLIContext* context, float zoomX, float zoomY)
    {
        return (zoomX <= 0 || zoomY <= 0) ? -11 : SetState(context, "Zoom", zoomX, zoomY);
    }

    internal static unsafe int b(nvli.VLIContext* context, float panX, float panY) { return SetState(context, "Pan", panX, panY); }
    internal static unsafe int a(nvli.VLIContext* context, NativeClassifierOperation* operation) { return SetState(context, "ClassifierOperation", NativeRecords.Dump(operation)); }
    internal static unsafe int e(nvli.VLIContext* context, int field, int mode) { return SetState(context, "ClassifierInterpolation." + Text(field), mode); }

    /// <summary>Abort(id): renders finish before their answer, so there is nothing left to stop.</summary>
    internal static unsafe int c(nvli.VLIContext* context, int id)
    {
        return Ask(context, "PING");
    }

    /// <summary>Render into a depth texture or an image range: the volume's current slice.</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, int id, NativeDepthTarget* frame, NativeDepthTarget* depth, int reserved1, int reserved2)
    {
        return Ask(context, "RENDER", VolumeId(volume), Text(id), "-1");
    }

    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, int id, int frame, int depth, int mode, NativeBuffer* range)
    {
        return Ask(context, "RENDER", VolumeId(volume), Text(id), "-1");
    }

    /// <summary>
    /// Render with MAR, rib-cage planar or CMPR settings: the plain renderer shows the volume's
    /// current slice whatever the settings (no settings object holds a native record here).
    /// </summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, NativeMarSettings* settings, int id)
    {
        return Ask(context, "RENDER", VolumeId(volume), Text(id), "-1");
    }

    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, NativeRibCage* settings, int id)
    {
        return Ask(context, "RENDER", VolumeId(volume), Text(id), "-1");
    }

    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, NativeCmpr* cmpr, int id)
    {
        return Ask(context, "RENDER", VolumeId(volume), Text(id), "-1");
    }

    // ---- cut planes: kept by the id their record holds ----
    /// <summary>Cut plane record: id, the six plane values and the inside/outside flags.</summary>
    internal static unsafe CurveModelHandle* a(CurveModelHandle* memory, int id, double value1, double value2, double value3, double value4, double value5, double value6, int flags)
    {
        NativeRecords.Fill(memory, new Dictionary<string, string>
        {
            { "Id", Text(id) },
            { "Plane", string.Join(" ", new[] { Text(value1), Text(value2), Text(value3), Text(value4), Text(value5), Text(value6) }) },
            { "Flags", Text(flags) }
        });
        return memory;
    }

    private static unsafe string CutPlaneKey(CurveModelHandle* plane)
    {
        return "CutPlane." + (NativeRecords.Get(plane, "Id") ?? "0");
    }

    /// <summary>AddCutPlane: the plane's id (kVLIErrParameter when it is already added).</summary>
    internal static unsafe int a(nvli.VLIContext* context, CurveModelHandle* plane)
    {
        if (plane == null || GetState(context, CutPlaneKey(plane) + ".added", 0) != 0)
        {
            return -11;
        }
        int result = SetState(context, CutPlaneKey(plane), NativeRecords.Dump(plane));
        SetState(context, CutPlaneKey(plane) + ".added", 1);
        return (result < 0) ? result : NativeRecords.Value<int>(plane, "Id");
    }

    internal static unsafe int b(nvli.VLIContext* context, CurveModelHandle* plane)
    {
        Ask(context, "UNSET", CutPlaneKey(plane) + ".added");
        return (plane == null) ? -11 : Ask(context, "UNSET", CutPlaneKey(plane));
    }

    /// <summary>UpdateCutPlane: a plane not added is kVLIErrParameter.</summary>
    internal static unsafe int c(nvli.VLIContext* context, CurveModelHandle* plane)
    {
        return (plane == null || GetState(context, CutPlaneKey(plane) + ".added", 0) == 0) ? -11 : SetState(context, CutPlaneKey(plane), NativeRecords.Dump(plane));
    }

    internal static unsafe int a(nvli.VLIContext* context, int id, CurveModelHandle* plane)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return -500;
        }
        string[] answer = link.Call("GET", "CutPlane." + Text(id));
        if (Code(answer) < 0)
        {
            return -11;
        }
        NativeRecords.Fill(plane, Wire.ParseRecord(answer[1]));
        return 0;
    }

    internal static unsafe int aeh(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return -500;
        }
        string[] answer = link.Call("KEYS", "CutPlane.");
        int count = 0;
        for (int i = 1; i < answer.Length; i++)
        {
            count += answer[i].EndsWith(".added", StringComparison.Ordinal) ? 1 : 0;
        }
        return (Code(answer) < 0) ? Code(answer) : count;
    }

    // ---- geometries: meshes the server keeps by buffer id ----
    internal static unsafe NativeGeometry* a(nvli.VLIContext* context, NativeMatrix4x4* matrix, uint vertexCount, NativeColorData* vertices, uint* colors, NativeColorData* normals, uint triangleCount, NativeNormalData* triangles)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return null;
        }
        string[] answer = link.Call("GEOMETRY", Text((int)vertexCount), Text((int)triangleCount));
        if (Code(answer) < 0)
        {
            return null;
        }
        NativeGeometry* geometry = (NativeGeometry*)aao(16);
        NativeRecords.Fill(geometry, new Dictionary<string, string> { { "Id", answer[1] }, { "GetStatus", "0" }, { "IsReady", "1" } });
        return geometry;
    }

    internal static unsafe int a(nvli.VLIContext* context, NativeGeometry* geometry)
    {
        return (geometry == null) ? -11 : Ask(context, "UNSET", "geometry." + NativeRecords.Get(geometry, "Id"));
    }

    private static unsafe int LoadGeometries(nvli.VLIContext* context, NativeGeometry** geometries, int count, string load)
    {
        StringBuilder ids = new StringBuilder();
        for (int i = 0; i < count; i++)
        {
            ids.Append(i == 0 ? "" : " ").Append(NativeRecords.Get(geometries[i], "Id") ?? "0");
        }
        return Ask(context, "GEOMETRYLOAD", load, ids.ToString());
    }

    internal static unsafe int a(nvli.VLIContext* context, NativeGeometry** geometries, int count) { return LoadGeometries(context, geometries, count, "1"); }
    internal static unsafe int b(nvli.VLIContext* context, NativeGeometry** geometries, int count) { return LoadGeometries(context, geometries, count, "0"); }
    internal static unsafe ulong b(nvli.VLIContext* context, NativeGeometry* geometry) { return NativeRecords.Value<ulong>(geometry, "Id"); }

    // ---- records the state requests carry ----
    /// <summary>Crop record: the six bounds and the flags.</summary>
    internal static unsafe NativeCropBox* a(NativeCropBox* memory, float bound0, float bound1, float bound2, float bound3, float bound4, float bound5, int flags)
    {
        NativeRecords.Fill(memory, new Dictionary<string, string>
        {
            { "Bounds", string.Join(" ", new[] { Text(bound0), Text(bound1), Text(bound2), Text(bound3), Text(bound4), Text(bound5) }) },
            { "Flags", Text(flags) }
        });
        return memory;
    }

    /// <summary>Native matrix: 16 doubles, row-major; a new one is the identity.</summary>
    internal static unsafe NativeMatrix4x4* a(NativeMatrix4x4* memory)
    {
        double* m = (double*)memory;
        for (int i = 0; i < 16; i++)
        {
            m[i] = (i % 5 == 0) ? 1.0 : 0.0;
        }
        return memory;
    }

    internal static unsafe void a(NativeMatrix4x4* matrix, double m00, double m01, double m02, double m03, double m10, double m11, double m12, double m13, double m20, double m21, double m22, double m23, double m30, double m31, double m32, double m33)
    {
        double[] values = { m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33 };
        for (int i = 0; i < 16; i++)
        {
            ((double*)matrix)[i] = values[i];
        }
    }

    /// <summary>matrix = matrix * other (a new matrix times a source copies the source).</summary>
    internal static unsafe void a(NativeMatrix4x4* matrix, NativeMatrix4x4* other)
    {
        double* a = (double*)matrix;
        double* b = (double*)other;
        double[] result = new double[16];
        for (int r = 0; r < 4; r++)
        {
            for (int c = 0; c < 4; c++)
            {
                for (int k = 0; k < 4; k++)
                {
                    result[r * 4 + c] += a[r * 4 + k] * b[k * 4 + c];
                }
            }
        }
        for (int i = 0; i < 16; i++)
        {
            a[i] = result[i];
        }
    }

    /// <summary>Transform: the point (x, y, z, 1) times the matrix's rows.</summary>
    internal static unsafe void a(NativeMatrix4x4* matrix, BoundsBuffer* point, BoundsBuffer* result)
    {
        double* m = (double*)matrix;
        double* p = (double*)point;
        double[] q = new double[3];
        for (int r = 0; r < 3; r++)
        {
            q[r] = m[r * 4] * p[0] + m[r * 4 + 1] * p[1] + m[r * 4 + 2] * p[2] + m[r * 4 + 3];
        }
        for (int r = 0; r < 3; r++)
        {
            ((double*)result)[r] = q[r];
        }
    }
}

internal static partial class Module1
{
    /// <summary>Image option record: the sample count its getter reads back.</summary>
    internal static unsafe void RenderOptions_SetSampleCount(RenderOptionsHandle* options, int count)
    {
        NativeRecords.Set(options, "GetSampleCount", count);
    }
}
