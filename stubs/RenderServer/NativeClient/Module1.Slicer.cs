// Stand-in for the native client of the render/database server: the slicer (VolumeLayer) record
// that Render, Pick, GetVoxelValue, GetVoxelStat and GetMaskArea send, the cut plane values
// (CurveModel) and the geometry render. A slicer lies across one volume axis (its major plane:
// 0 sagittal across x, 1 coronal across y, 2 axial across z, the plane numbers being the axes)
// at a voxel index along it; planes are picked from a normal by the axis it is most along.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

internal static partial class Module1
{
    /// <summary>The slicer as the server reads it: "position plane scale" (fallback without one).</summary>
    private static unsafe string SlicerOf(NativeSlicer* slicer, string fallback)
    {
        return (slicer == null) ? fallback : string.Join(" ", NativeRecords.Get(slicer, "Position") ?? fallback, NativeRecords.Get(slicer, "Plane") ?? "2", NativeRecords.Get(slicer, "Scale") ?? "1");
    }

    /// <summary>Puts the slicer across the axis a normal is most along, at position(axis).</summary>
    private static unsafe int Place(NativeSlicer* slicer, double[] normal, Func<int, double> position)
    {
        int axis = 2;
        for (int i = 1; i >= 0; i--)
        {
            axis = (Math.Abs(normal[i]) > Math.Abs(normal[axis])) ? i : axis;
        }
        if (normal[axis] == 0)
        {
            return -11;
        }
        NativeRecords.Fill(slicer, new Dictionary<string, string> { { "Plane", Text(axis) }, { "Position", Text((int)Math.Round(position(axis))) } });
        return 0;
    }

    /// <summary>ComputeForPlane: the major plane (the stand-in slices the three major planes only).</summary>
    internal static unsafe int a(NativeSlicer* slicer, nvli.VLIMajorPlane plane)
    {
        if ((int)plane < 0 || (int)plane > 2)
        {
            return NativeClient.Unimplemented;
        }
        NativeRecords.Set(slicer, "Plane", (int)plane);
        return 0;
    }

    /// <summary>Compute(position, thickness), as the constructor's two floats.</summary>
    internal static unsafe int a(NativeSlicer* slicer, float position, float thickness)
    {
        NativeRecords.Set(slicer, "Thickness", thickness);
        return a(slicer, position);
    }

    internal static unsafe int a(NativeSlicer* slicer, float position) { return a(slicer, (int)position); }

    /// <summary>Compute(slice): the voxel index along the plane's normal.</summary>
    internal static unsafe int a(NativeSlicer* slicer, int position)
    {
        NativeRecords.Set(slicer, "Position", position);
        return 0;
    }

    /// <summary>ComputeFromVector: the slice of the current plane through a point in voxels.</summary>
    internal static unsafe int a(NativeSlicer* slicer, BoundsBuffer* point)
    {
        int axis = NativeRecords.Value<int>(slicer, "Plane");
        double[] normal = new double[3];
        normal[(axis == 0 || axis == 1) ? axis : 2] = 1;
        double* p = (double*)point;
        return Place(slicer, normal, i => p[i]);
    }

    /// <summary>ComputeFromBuffer: the cut plane a x + b y + c z + d = 0 (its first four values).</summary>
    internal static unsafe int a(NativeSlicer* slicer, CurveModelHandle* cutPlane)
    {
        double[] v = PlaneValues(cutPlane);
        return Place(slicer, v, i => -v[3] / v[i]);
    }

    /// <summary>ComputeFromMatrix: the plane the matrix turns the slice's normal (z) to, through its translation.</summary>
    internal static unsafe int agk(NativeSlicer* slicer, NativeMatrix4x4* matrix)
    {
        double* m = (double*)matrix;
        return Place(slicer, new[] { m[2], m[6], m[10] }, i => m[i * 4 + 3]);
    }

    internal static unsafe int a(NativeSlicer* slicer, NativeMatrix4x4* matrix) { return agk(slicer, matrix); }

    /// <summary>SetScale: the zoom of the slice in a rendered image.</summary>
    internal static unsafe void a(NativeSlicer* slicer, double scale) { NativeRecords.Set(slicer, "Scale", scale); }

    /// <summary>Renders a geometry the server keeps with the volume's slice.</summary>
    internal static unsafe int RenderGeometry(nvli.VLIContext* context, NativeGeometry* geometry, EntryPointer* volume, NativeSlicer* slicer)
    {
        return (geometry == null) ? -11 : Ask(context, "GEOMETRYRENDER", NativeRecords.Get(geometry, "Id"), VolumeId(volume), SlicerOf(slicer, "-1"));
    }

    // ---- cut plane values ----
    private static unsafe double[] PlaneValues(CurveModelHandle* plane)
    {
        return Numbers(plane, "Plane", "0 0 0 0 0 0");
    }

    private static unsafe int SetPlaneValues(CurveModelHandle* plane, params double[] first)
    {
        double[] v = PlaneValues(plane);
        Array.Copy(first, 0, v, 4 - first.Length, first.Length);
        NativeRecords.Set(plane, "Plane", string.Join(" ", v.Select(x => Text(x)).ToArray()));
        return 0;
    }

    /// <summary>Evaluate(a, b, c, d): the plane's equation a x + b y + c z + d = 0.</summary>
    internal static unsafe int a(CurveModelHandle* plane, double value1, double value2, double value3, double value4) { return SetPlaneValues(plane, value1, value2, value3, value4); }

    /// <summary>Evaluate(d): moves the plane along its normal (its fourth value).</summary>
    internal static unsafe int a(CurveModelHandle* plane, double value4) { return SetPlaneValues(plane, value4); }
}

internal static partial class NativeMethods
{
    /// <summary>Render target: its size, depth and mip levels.</summary>
    internal static unsafe NativeBuffer* ConstructBuffer(NativeBuffer* memory, int width, int height, int depth, int mipLevels)
    {
        NativeRecords.Fill(memory, new Dictionary<string, string> { { "GetWidth", width.ToString(CultureInfo.InvariantCulture) }, { "GetHeight", height.ToString(CultureInfo.InvariantCulture) }, { "GetDepth", depth.ToString(CultureInfo.InvariantCulture) }, { "GetMipLevels", mipLevels.ToString(CultureInfo.InvariantCulture) } });
        return memory;
    }

    /// <summary>
    /// A geometry renders the volume's slice that its transform places (as the slicer's
    /// ComputeFromMatrix); the plain renderer does not draw the mesh itself.
    /// </summary>
    internal static unsafe int RenderGeometry(NativeGeometry* geometry, EntryPointer* volume, NativeMatrix4x4* transform)
    {
        byte* block = stackalloc byte[1];
        int result = Module1.agk((NativeSlicer*)block, transform);
        result = (result < 0) ? result : Module1.RenderGeometry(Module1.a(volume), geometry, volume, (NativeSlicer*)block);
        NativeRecords.Forget(block);
        return result;
    }

    /// <summary>RenderWithContext: the context's current volume; every render is fresh, invalidated or not.</summary>
    internal static unsafe int RenderGeometryWithContext(NativeGeometry* geometry, nvli.VLIContext* context, bool invalidate)
    {
        return Module1.RenderGeometry(context, geometry, Module1.b(context), null);
    }
}
