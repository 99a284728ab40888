// Stand-in for the native client of the render/database server: the geometry of a loaded volume
// (voxel-to-patient transform from the record's spacing, voxel and slice lookups, slice cursors,
// slice images and voxel values from the server), the inverse matrix transform, and the mask edits
// a Volume keeps as 84-byte slice records.
using System;
using System.Collections.Generic;
using System.Globalization;

internal static partial class Module1
{
    private static double Det3(double a, double b, double c, double d, double e, double f, double g, double h, double i)
    {
        return a * (e * i - f * h) - b * (d * i - f * g) + c * (d * h - e * g);
    }

    /// <summary>The point p with m * (p, 1) = (x, y, z, 1): Cramer's rule on the three affine rows.</summary>
    private static unsafe double[] Unproject(double* m, double x, double y, double z)
    {
        x -= m[3];
        y -= m[7];
        z -= m[11];
        double det = Det3(m[0], m[1], m[2], m[4], m[5], m[6], m[8], m[9], m[10]);
        return new[]
        {
            Det3(x, m[1], m[2], y, m[5], m[6], z, m[9], m[10]) / det,
            Det3(m[0], x, m[2], m[4], y, m[6], m[8], z, m[10]) / det,
            Det3(m[0], m[1], x, m[4], m[5], y, m[8], m[9], z) / det
        };
    }

    internal static unsafe void NativeMatrix_Assign(NativeMatrix4x4* matrix, NativeMatrix4x4* source)
    {
        for (int i = 0; i < 16; i++)
        {
            ((double*)matrix)[i] = ((double*)source)[i];
        }
    }

    /// <summary>InverseTransform: the point the matrix maps onto the given one.</summary>
    internal static unsafe void b(NativeMatrix4x4* matrix, BoundsBuffer* point, BoundsBuffer* result)
    {
        double* p = (double*)point;
        double[] q = Unproject((double*)matrix, p[0], p[1], p[2]);
        for (int i = 0; i < 3; i++)
        {
            ((double*)result)[i] = q[i];
        }
    }

    /// <summary>The native transform: the record's voxel spacing on the diagonal.</summary>
    internal static unsafe void VolumeImage_GetNativeTransform(EntryPointer* volume, NativeMatrix4x4* matrix)
    {
        double* m = (double*)a(matrix);
        string sx = NativeRecords.Get(volume, "SpacingX");
        if (sx != null)
        {
            m[0] = double.Parse(sx, CultureInfo.InvariantCulture);
            m[5] = double.Parse(NativeRecords.Get(volume, "SpacingY"), CultureInfo.InvariantCulture);
            m[10] = double.Parse(NativeRecords.Get(volume, "SpacingZ"), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The volume's transform: the one ApplyTransform left, else the native one.</summary>
    internal static unsafe void VolumeImage_GetTransform(EntryPointer* volume, NativeMatrix4x4* matrix)
    {
        if (NativeRecords.Get(volume, "Transform") == null)
        {
            VolumeImage_GetNativeTransform(volume, matrix);
            return;
        }
        double[] values = Numbers(volume, "Transform", null);
        for (int i = 0; i < 16; i++)
        {
            ((double*)matrix)[i] = values[i];
        }
    }

    /// <summary>ApplyTransform: the volume's transform becomes transform * the transform so far, kept on its server.</summary>
    internal static unsafe int VolumeImage_ApplyTransform(EntryPointer* volume, NativeMatrix4x4* transform)
    {
        NativeMatrix4x4* matrix = (NativeMatrix4x4*)aao(128);
        NativeMatrix4x4* current = (NativeMatrix4x4*)aao(128);
        NativeMatrix_Assign(matrix, transform);
        VolumeImage_GetTransform(volume, current);
        a(matrix, current);
        string text = Matrix(matrix);
        c(matrix);
        c(current);
        int result = SetState(a(volume), "Transform." + VolumeId(volume), text);
        if (result >= 0)
        {
            NativeRecords.Set(volume, "Transform", text);
        }
        return result;
    }

    /// <summary>The voxel (x, y, z) of the volume's transform, as x + width * (y + height * z); -1 outside.</summary>
    private static unsafe int VoxelIndex(EntryPointer* volume, double x, double y, double z)
    {
        NativeMatrix4x4* matrix = (NativeMatrix4x4*)aao(128);
        VolumeImage_GetTransform(volume, matrix);
        double[] p = Unproject((double*)matrix, x, y, z);
        c(matrix);
        int[] size = { VolumeImage_GetWidth(volume), VolumeImage_GetHeight(volume), VolumeImage_GetDepth(volume) };
        int index = 0;
        for (int i = 2; i >= 0; i--)
        {
            double voxel = Math.Floor(p[i] + 0.5);
            if (!(voxel >= 0 && voxel < size[i]))
            {
                return -1;
            }
            index = index * size[i] + (int)voxel;
        }
        return index;
    }

    internal static unsafe int VolumeImage_GetVoxelIndex(EntryPointer* volume, float x, float y, float z) { return VoxelIndex(volume, x, y, z); }
    internal static unsafe int VolumeImage_GetVoxelIndex(EntryPointer* volume, double x, double y, double z) { return VoxelIndex(volume, x, y, z); }

    /// <summary>The slice whose z position is 'position' rounded by 'round'; -1 outside the volume.</summary>
    private static unsafe int SliceAt(EntryPointer* volume, float position, Func<double, double> round)
    {
        NativeMatrix4x4* matrix = (NativeMatrix4x4*)aao(128);
        VolumeImage_GetTransform(volume, matrix);
        double* m = (double*)matrix;
        double slice = round((position - m[11]) / m[10]);
        c(matrix);
        return (slice >= 0 && slice < VolumeImage_GetSliceTotal(volume)) ? (int)slice : -1;
    }

    internal static unsafe int VolumeImage_FindSliceAt(EntryPointer* volume, float position) { return SliceAt(volume, position, s => Math.Floor(s + 0.5)); }
    internal static unsafe int VolumeImage_FindSliceBelow(EntryPointer* volume, float position) { return SliceAt(volume, position, Math.Floor); }

    /// <summary>GetIndexAt: the series image of slice 'index' (the server loads every image, in order); -1 outside.</summary>
    internal static unsafe int VolumeImage_GetIndexAt(EntryPointer* volume, int index)
    {
        return (index >= 0 && index < VolumeImage_GetSliceTotal(volume)) ? index : -1;
    }

    /// <summary>The voxels of a slice (-1: the middle one, where renders default) as a grey image, from the volume's server.</summary>
    private static unsafe NativeImage* SliceImage(EntryPointer* volume, string slice)
    {
        ServerLink link = Link(a(volume));
        string[] answer = (link == null) ? new[] { "-500" } : link.Call("SLICE", VolumeId(volume), slice);
        return (Code(answer) < 0) ? null : NewNativeImage(int.Parse(answer[1], CultureInfo.InvariantCulture), int.Parse(answer[2], CultureInfo.InvariantCulture), Convert.FromBase64String(answer[3]));
    }

    internal static unsafe NativeImage* VolumeImage_GetSliceImage(EntryPointer* volume, int index)
    {
        return SliceImage(volume, "-1");
    }

    internal static unsafe NativeImage* VolumeImage_GetVoxelAt(EntryPointer* volume, NativeSlicer* slicer, int reserved)
    {
        return SliceImage(volume, SlicerOf(slicer, "-1"));
    }

    /// <summary>The value of voxel 'index' (as GetVoxelIndex gives it): a voxel centre, the same in either mode.</summary>
    internal static unsafe int VolumeImage_GetValueInterpolated(EntryPointer* volume, int index, int mode)
    {
        int width = VolumeImage_GetWidth(volume), height = VolumeImage_GetHeight(volume);
        return Ask(a(volume), "VOXEL", VolumeId(volume), Text(index % width), Text(index / width % height), Text(index / (width * height)));
    }

    /// <summary>ProcessSlices: 'count' slices (0: all) from slice 'index' (-1: the first) on; how many there were.</summary>
    internal static unsafe int VolumeImage_ProcessSlices(EntryPointer* volume, int count, int index)
    {
        int left = VolumeImage_GetSliceTotal(volume) - Math.Max(index, 0);
        return (left <= 0) ? -11 : (count == 0) ? left : Math.Min(count, left);
    }

    /// <summary>
    /// A cursor over one slice (-1: all slices); its items are the slice numbers. The bounds are the
    /// patient positions of the first and last voxel of those slices.
    /// </summary>
    internal static unsafe CursorHandle* VolumeImage_GetSliceCursor(EntryPointer* volume, int reserved, int slice, bool withBounds, BoundsBuffer* bounds)
    {
        int total = VolumeImage_GetSliceTotal(volume);
        if (slice < -1 || slice >= total)
        {
            return null;
        }
        int first = Math.Max(slice, 0), last = (slice < 0) ? total - 1 : slice;
        CursorHandle* cursor = (CursorHandle*)aao(16);
        NativeRecords.Fill(cursor, new Dictionary<string, string> { { "GetCount", Text(last - first + 1) }, { "First", Text(first) } });
        if (withBounds && bounds != null)
        {
            double* p = (double*)bounds;
            p[3] = VolumeImage_GetWidth(volume) - 1;
            p[4] = VolumeImage_GetHeight(volume) - 1;
            p[2] = first;
            p[5] = last;
            NativeMatrix4x4* matrix = (NativeMatrix4x4*)aao(128);
            VolumeImage_GetTransform(volume, matrix);
            a(matrix, bounds, bounds);
            a(matrix, (BoundsBuffer*)(p + 3), (BoundsBuffer*)(p + 3));
            c(matrix);
        }
        return cursor;
    }

    internal static unsafe int Cursor_GetItemAt(CursorHandle* cursor, int index)
    {
        return (index >= 0 && index < Cursor_GetCount(cursor)) ? NativeRecords.Value<int>(cursor, "First") + index : -1;
    }

    /// <summary>Blend: a new volume on the first one's server, weight percent of the second's voxels.</summary>
    internal static unsafe EntryPointer* VolumeImage_Blend(EntryPointer* first, EntryPointer* second, int weight)
    {
        nvli.VLIContext* owner = a(first);
        ServerLink link = Link(owner);
        return (link == null) ? null : NewVolume(owner, link.Call("BLEND", VolumeId(first), VolumeId(second), Text(weight)));
    }

    // ---- Volume (new Volume()): precision and resample mode, the mask series, and the mask edits
    // as 84-byte slice records (slice index at 0, x and y at 4 and 8, operation at 12, name from 16)
    // in a block whose pointer the volume keeps at offset 0 ----
    internal static unsafe VolumeHandle* Volume_Construct(VolumeHandle* memory, int precision, int resampleMode)
    {
        NativeRecords.Fill(memory, new Dictionary<string, string> { { "GetPrecision", Text(precision) }, { "GetResampleMode", Text(resampleMode) } });
        return memory;
    }

    internal static unsafe void Volume_SetPrecision(VolumeHandle* volume, byte precision) { NativeRecords.Set(volume, "GetPrecision", precision); }
    internal static unsafe void Volume_SetResampleMode(VolumeHandle* volume, int mode) { NativeRecords.Set(volume, "GetResampleMode", mode); }
    internal static unsafe void Volume_Destruct(VolumeHandle* volume) { c(*(void**)volume); }
    internal static unsafe SliceRecord* Volume_GetSlices(VolumeHandle* volume) { return *(SliceRecord**)volume; }

    /// <summary>SetMask: the series whose mask an ApplyMask without a name applies.</summary>
    internal static unsafe void Volume_SetMask(VolumeHandle* volume, NativeDicomServer* series)
    {
        NativeRecords.Set(volume, "Mask", NativeRecords.Get(series, "GetSeriesUid"));
    }

    /// <summary>ApplyMask: adds the slice record of a mask edit at voxel (x, y, z).</summary>
    internal static unsafe int Volume_ApplyMask(VolumeHandle* volume, int x, int y, int z, int operation, string name)
    {
        int count = Volume_GetSliceCount(volume);
        byte* slices = (byte*)aao((uint)(84 * (count + 1)));
        byte* old = *(byte**)volume;
        for (int i = 0; i < 84 * count; i++)
        {
            slices[i] = old[i];
        }
        c(old);
        int* record = (int*)(slices + 84 * count);
        record[0] = z;
        record[1] = x;
        record[2] = y;
        record[3] = operation;
        NativeClient.WriteText(record, 16, 68, name ?? NativeRecords.Get(volume, "Mask"));
        *(byte**)volume = slices;
        NativeRecords.Set(volume, "GetSliceCount", count + 1);
        return 0;
    }

    /// <summary>FindSlice: the place of the first record of the slice's index; -1 when there is none.</summary>
    internal static unsafe int Volume_FindSlice(VolumeHandle* volume, SliceRecord* slice)
    {
        for (int i = 0; i < Volume_GetSliceCount(volume); i++)
        {
            if (*(int*)((byte*)Volume_GetSlices(volume) + 84 * i) == *(int*)slice)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>TryGetSlice: copies record 'index'; -1 when there is none.</summary>
    internal static unsafe int Volume_TryGetSlice(VolumeHandle* volume, int index, SliceRecord* slice)
    {
        if (index < 0 || index >= Volume_GetSliceCount(volume))
        {
            return -1;
        }
        for (int i = 0; i < 84; i++)
        {
            ((byte*)slice)[i] = ((byte*)Volume_GetSlices(volume))[84 * index + i];
        }
        return 0;
    }
}
