// Stand-in for the native client of the render/database server: the mask, segmentation and
// volume requests beyond Module1.Measure.cs (the server stand-in keeps the masks and does the
// work). Points and vectors are in voxel coordinates.
using System;
using System.Globalization;
using System.Text;

internal static partial class Module1
{
    private static unsafe string Ints(int* values, int count)
    {
        StringBuilder text = new StringBuilder();
        for (int i = 0; i < count; i++)
        {
            text.Append(i == 0 ? "" : " ").Append(Text(values[i]));
        }
        return text.ToString();
    }

    private static unsafe string Point(BoundsBuffer* point)
    {
        double* p = (double*)point;
        return (p == null) ? "0 0 0" : Text(p[0]) + " " + Text(p[1]) + " " + Text(p[2]);
    }

    private static unsafe EntryPointer* AskVolume(nvli.VLIContext* context, params string[] request)
    {
        ServerLink link = Link(context);
        return (link == null) ? null : NewVolume(context, link.Call(request));
    }

    private static unsafe int LoadMasks(nvli.VLIContext* context, EntryPointer* volume, int* objectIDs, int* maskNumbers, int count, bool append)
    {
        StringBuilder pairs = new StringBuilder();
        for (int i = 0; i < count; i++)
        {
            pairs.Append(i == 0 ? "" : " ").Append(Text(objectIDs[i])).Append(':').Append(Text(maskNumbers[i]));
        }
        return Ask(context, "LOADMASK", VolumeId(volume), append ? "1" : "0", pairs.ToString());
    }

    /// <summary>LoadMaskObject: object objectID from the voxels whose value is maskNumber.</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, int objectID, int maskNumber, int reserved, int option)
    {
        return LoadMasks(context, volume, &objectID, &maskNumber, 1, false);
    }

    /// <summary>LoadMaskObjects.</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, int* objectIDs, int* maskNumbers, int count, int reserved, int option)
    {
        return LoadMasks(context, volume, objectIDs, maskNumbers, count, false);
    }

    /// <summary>LoadMaskObjectsAppending: adds the voxels to objects already loaded.</summary>
    internal static unsafe int b(nvli.VLIContext* context, EntryPointer* volume, int* objectIDs, int* maskNumbers, int count, int reserved, int option)
    {
        return LoadMasks(context, volume, objectIDs, maskNumbers, count, true);
    }

    private static unsafe int MaskFlags(nvli.VLIContext* context, EntryPointer* volume, int* objectIDs, int count, bool set, int bits)
    {
        return Ask(context, "MASKFLAGS", VolumeId(volume), set ? "1" : "0", Text(bits), Ints(objectIDs, count));
    }

    /// <summary>SetMaskFlagNonClearable: such an object refuses ClearMaskObject (kVLIErrPermission).</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, int* objectIDs, int count, bool flag)
    {
        return MaskFlags(context, volume, objectIDs, count, flag, 0x10000);
    }

    /// <summary>SetMaskFlagNonReversable: such an object refuses ReverseMaskObject.</summary>
    internal static unsafe int b(nvli.VLIContext* context, EntryPointer* volume, int* objectIDs, int count, bool flag)
    {
        return MaskFlags(context, volume, objectIDs, count, flag, 0x20000);
    }

    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, int* objectIDs, int count, ushort flags)
    {
        return MaskFlags(context, volume, objectIDs, count, true, flags);
    }

    internal static unsafe int b(nvli.VLIContext* context, EntryPointer* volume, int* objectIDs, int count, ushort flags)
    {
        return MaskFlags(context, volume, objectIDs, count, false, flags);
    }

    /// <summary>ClearAllMaskFlags: every flag of every object of the volume.</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume)
    {
        return Ask(context, "MASKFLAGS", VolumeId(volume), "0", "-1", "");
    }

    /// <summary>GetMaskObjectUUID: null when the object is not loaded.</summary>
    internal static unsafe sbyte* b(nvli.VLIContext* context, EntryPointer* volume, int objectID)
    {
        ServerLink link = Link(context);
        string[] answer = (link == null) ? null : link.Call("MASKUUID", VolumeId(volume), Text(objectID));
        return (answer == null || Code(answer) < 0) ? null : NativeClient.CString(answer[1]);
    }

    /// <summary>CopyMaskObject: object 1 of volume 1 into object 2 of volume 2, moved by vector.</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume1, int objectID1, EntryPointer* volume2, int objectID2, int backup, BoundsBuffer* vector, bool reverse, bool reserved)
    {
        return Ask(context, "COPYMASK", VolumeId(volume1), Text(objectID1), VolumeId(volume2), Text(objectID2), Point(vector), reverse ? "1" : "0");
    }

    /// <summary>SegmentVolume: the connected parts of mask object option, numbered, as a new volume.</summary>
    internal static unsafe EntryPointer* b(nvli.VLIContext* context, EntryPointer* volume, int option, int markInside)
    {
        return AskVolume(context, "SEGMENT", VolumeId(volume), Text(option), Text(markInside));
    }

    /// <summary>Dilate: segment segNum grown by radius millimetres, as a new volume.</summary>
    internal static unsafe EntryPointer* a(nvli.VLIContext* context, EntryPointer* volume, double radius, int segNum)
    {
        return AskVolume(context, "DILATE", VolumeId(volume), Text(radius), Text(segNum));
    }

    /// <summary>Erode: segment segNum shrunk by radius millimetres, as a new volume.</summary>
    internal static unsafe EntryPointer* b(nvli.VLIContext* context, EntryPointer* volume, double radius, int segNum)
    {
        return AskVolume(context, "ERODE", VolumeId(volume), Text(radius), Text(segNum));
    }

    /// <summary>
    /// Disjoin: the part of the mask object that holds the seed once the mask is cut along the
    /// lines' triangles (72-byte entries of three 24-byte points).
    /// </summary>
    internal static unsafe EntryPointer* a(nvli.VLIContext* context, EntryPointer* volume, NativeLineEntry* lines, int count, BoundsBuffer* seed, int objectID)
    {
        StringBuilder corners = new StringBuilder();
        for (int i = 0; i < count * 3; i++)
        {
            corners.Append(i == 0 ? "" : " ").Append(Point((BoundsBuffer*)((byte*)lines + 24 * i)));
        }
        return AskVolume(context, "DISJOIN", VolumeId(volume), Text(objectID), Point(seed), corners.ToString());
    }

    /// <summary>GetVoxelStat over a slab: slicesAbove and slicesBelow the slicer's slice count too.</summary>
    internal static unsafe NativeVoxelStatistics* a(nvli.VLIContext* context, EntryPointer* volume, NativeSlicer* slicer, NativeFloatPair* points, int count, int slicesAbove, int slicesBelow, int shape)
    {
        return VoxelStat(context, volume, slicer, points, count, shape, slicesAbove, slicesBelow);
    }

    /// <summary>Subtract: the destination slicer's slice minus the source's, as a one-slice volume.</summary>
    internal static unsafe EntryPointer* a(nvli.VLIContext* context, EntryPointer* source, NativeSlicer* sourceSlicer, EntryPointer* destination, NativeSlicer* destinationSlicer, int option, int reserved1, int reserved2)
    {
        return AskVolume(context, "SUBTRACT", VolumeId(source), SliceOf(sourceSlicer), VolumeId(destination), SliceOf(destinationSlicer), Text(option));
    }

    /// <summary>SaveVolume: the volume becomes a new series of its study on the server.</summary>
    internal static unsafe int a(nvli.VLIContext* context, EntryPointer* volume, ColorMapHandle* volumeInfo, CameraHandle* result)
    {
        return Ask(context, "SAVEVOLUME", VolumeId(volume));
    }
}
