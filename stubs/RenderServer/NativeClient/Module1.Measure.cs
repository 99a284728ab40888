// Stand-in for the native client of the render/database server: mask editing and measurement
// requests on a loaded volume (the server stand-in keeps the masks and computes the values).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

internal static partial class Module1
{
    private static unsafe double AskValue(nvli.VLIContext* context, params string[] request)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return -500;
        }
        string[] answer = link.Call(request);
        return (Code(answer) < 0 || answer.Length < 2) ? Code(answer) : double.Parse(answer[1], CultureInfo.InvariantCulture);
    }

    private static unsafe string Points(float* points, int count)
    {
        StringBuilder text = new StringBuilder();
        for (int i = 0; i < count * 2; i++)
        {
            text.Append(i == 0 ? "" : " ").Append(points[i].ToString("R", CultureInfo.InvariantCulture));
        }
        return text.ToString();
    }

    private static unsafe string SliceOf(NativeSlicer* slicer)
    {
        return NativeRecords.Get(slicer, "Position") ?? "0";
    }

    /// <summary>ApplyThresholdFromVoxelData.</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, int objectID, nvli.VLIContext.VLIThresholdOperation operation, int threshold1, int threshold2, int zMin, int zMax, int zStep, int clear, int backup)
    {
        return Ask(context, "THRESHOLD", VolumeId(volume), Text(objectID), Text((int)operation), Text(threshold1), Text(threshold2), Text(zMin), Text(zMax), Text(zStep), Text(clear));
    }

    /// <summary>GetMaskVolume: the mask's volume in cubic millimetres.</summary>
    internal static unsafe float a(nvli.VLIContext* context, EntryPointer* volume, int objectID)
    {
        return (float)AskValue(context, "MASKVOLUME", VolumeId(volume), Text(objectID));
    }

    /// <summary>GetMaskArea: the mask's area on the slicer's slice in square millimetres.</summary>
    internal static unsafe float a(nvli.VLIContext* context, EntryPointer* volume, NativeSlicer* slicer, int objectID)
    {
        return (float)AskValue(context, "MASKAREA", VolumeId(volume), Text(objectID), SlicerOf(slicer, "0"));
    }

    /// <summary>IsMaskObjectLoaded: 1 or 0.</summary>
    internal static unsafe int c(nvli.VLIContext* context, EntryPointer* volume, int objectID)
    {
        return Ask(context, "MASKLOADED", VolumeId(volume), Text(objectID));
    }

    /// <summary>DeleteMaskObject.</summary>
    internal static unsafe int adt(nvli.VLIContext* context, EntryPointer* volume, int objectID)
    {
        return Ask(context, "MASKDELETE", VolumeId(volume), Text(objectID));
    }

    /// <summary>ClearMaskObject (reverse: set every voxel instead).</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, int objectID, int backup, bool reverse)
    {
        return Ask(context, "MASKOP", VolumeId(volume), Text(reverse ? 64 | 128 : 64), Text(objectID), Text(objectID));
    }

    /// <summary>ReverseMaskObject.</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, int objectID, int backup)
    {
        return Ask(context, "MASKOP", VolumeId(volume), "128", Text(objectID), Text(objectID));
    }

    /// <summary>MaskObjectOperation: VLIMaskOperation what of the source onto the destination.</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, int what, int source, int destination, int backup, bool reverseDestination, bool newUUID)
    {
        return Ask(context, "MASKOP", VolumeId(volume), Text(what | (reverseDestination ? 0x10000 : 0)), Text(source), Text(destination), newUUID ? "1" : "0");
    }

    /// <summary>GetAngle: the angle in degrees at the second of three points of the slice.</summary>
    internal static unsafe float a(nvli.VLIContext* context, EntryPointer* volume, NativeSlicer* slicer, NativeFloatPair* points)
    {
        return (float)AskValue(context, "ANGLE", VolumeId(volume), Points((float*)points, 3));
    }

    /// <summary>
    /// GetVoxelStat over a region of the slicer's slice (shape 0: the rectangle of the first two
    /// points; otherwise the polygon of all points). The record: ints minimum and maximum at 0
    /// and 4, floats mean, standard deviation, area (mm2) and sum at 8..20, int voxel count at
    /// 40, floats centre x, y (voxels) and slice at 44..52.
    /// </summary>
    internal static unsafe NativeVoxelStatistics* a(nvli.VLIContext* context, EntryPointer* volume, NativeSlicer* slicer, NativeFloatPair* points, int count, int shape)
    {
        return VoxelStat(context, volume, slicer, points, count, shape, 0, 0);
    }

    private static unsafe NativeVoxelStatistics* VoxelStat(nvli.VLIContext* context, EntryPointer* volume, NativeSlicer* slicer, NativeFloatPair* points, int count, int shape, int slicesAbove, int slicesBelow)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return null;
        }
        string[] answer = link.Call("STAT", VolumeId(volume), SlicerOf(slicer, "0"), Text(shape), Points((float*)points, count), Text(slicesAbove), Text(slicesBelow));
        if (Code(answer) < 0)
        {
            lastError = Code(answer);
            return null;
        }
        byte* stats = (byte*)aam(60);
        string[] v = answer[1].Split(' ');
        Func<int, float> f = i => float.Parse(v[i], CultureInfo.InvariantCulture);
        *(int*)stats = (int)f(0);
        *(int*)(stats + 4) = (int)f(1);
        for (int i = 0; i < 4; i++)
        {
            *(float*)(stats + 8 + 4 * i) = f(2 + i);
        }
        *(int*)(stats + 40) = (int)f(6);
        for (int i = 0; i < 3; i++)
        {
            *(float*)(stats + 44 + 4 * i) = f(7 + i);
        }
        return (NativeVoxelStatistics*)stats;
    }

    /// <summary>
    /// GetVoxelStat of several ROIs: 12-byte entries of point buffer, point count and shape (as
    /// the one-ROI form takes it); *results gets one 60-byte record a ROI. 010 writes each
    /// buffer's address into a 4-byte slot, so the buffer is found by the address's low 32 bits.
    /// </summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, NativeSlicer* slicer, NativeRoiEntry* rois, int count, int reserved, NativeVoxelStatistics** results)
    {
        byte* records = (byte*)aam((uint)(60 * count));
        for (int i = 0; i < count; i++)
        {
            byte* entry = (byte*)rois + 12 * i;
            void* points = null;
            lock (blocks)
            {
                foreach (IntPtr block in blocks)
                {
                    points = ((uint)(long)block == *(uint*)entry) ? (void*)block : points;
                }
            }
            lastError = -500;
            NativeVoxelStatistics* stats = VoxelStat(context, volume, slicer, (NativeFloatPair*)points, *(int*)(entry + 4), *(int*)(entry + 8), 0, 0);
            if (stats == null)
            {
                c(records);
                return lastError;
            }
            Buffer.MemoryCopy(stats, records + 60 * i, 60, 60);
            c(stats);
        }
        *results = (NativeVoxelStatistics*)records;
        return 0;
    }
}

internal static partial class Module1
{
    /// <summary>
    /// Pick: the voxel under an image point of the volume's rendered slice (the slicer's, or the
    /// middle one as Render shows it); the result is written as x, y, z in voxels.
    /// </summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, NativeSlicer* slicer, NativePoint2D* location, BoundsBuffer* result, float alphaTermination)
    {
        return Pick(context, volume, SlicerOf(slicer, "-1"), location, result);
    }

    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, NativePoint2D* location, BoundsBuffer* result, float alphaTermination)
    {
        return Pick(context, volume, "-1", location, result);
    }

    private static unsafe int Pick(nvli.VLIContext* context, EntryPointer* volume, string slice, NativePoint2D* location, BoundsBuffer* result)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return -500;
        }
        string[] answer = link.Call("PICK", VolumeId(volume), Text(*c(location)), Text(*b(location)), slice);
        if (Code(answer) < 0)
        {
            return Code(answer);
        }
        for (int i = 0; i < 3; i++)
        {
            ((double*)result)[i] = double.Parse(answer[1 + i], CultureInfo.InvariantCulture);
        }
        return 0;
    }
}
