/*
 * Wraps a native geometry object in Handle; each method passes Handle and the Handle of any
 * Point3D argument to a Module1 call, so every Point3D passed in must hold native storage. Results
 * come back as return values or are written into the caller's points. Dispose reaches
 * ReleaseNative through DisposeCore(true) and DisposeManaged, and the finalizer calls it directly.
 */
using System;
using System.Runtime.ExceptionServices;

public partial class GeometryHandle : IDisposable
{
    internal unsafe a6b* Handle;
    ~GeometryHandle()
    {
        this.ReleaseNative();
    }
    private void DisposeManaged()
    {
        this.ReleaseNative();
    }
    public unsafe void AppendVector(Point3D vector)
    {
        Module1.afl(this.Handle, vector.Handle);
    }
    public unsafe void InsertVector(Point3D vector)
    {
        Module1.afk(this.Handle, vector.Handle);
    }
    public unsafe void RemoveVector(Point3D vector)
    {
        Module1.afj(this.Handle, vector.Handle);
    }
    public unsafe void SetCount(int count)
    {
        Module1.afh(this.Handle, count);
    }
    public unsafe void AddSegment(Point3D start, Point3D end)
    {
        Module1.afg(this.Handle, start.Handle, end.Handle);
    }
    public unsafe void RemoveSegment(Point3D start, Point3D end)
    {
        Module1.aff(this.Handle, start.Handle, end.Handle);
    }
    public unsafe int GetCount()
    {
        return Module1.a(this.Handle);
    }
    /// <summary>
    /// Writes the index reported by the native query into index and returns whether one was found.
    /// </summary>
    public unsafe bool TryGetIndex(ref int index)
    {
        int num = 0;
        // num starts at 0 and is passed by address, so index is overwritten even when found is
        // false, and it holds 0 unless the native call wrote num.
        var found = Module1.a(this.Handle, &num);
        index = num;
        return found;
    }
    /// <summary>
    /// Both points are filled through their Handle fields, so the caller's Point3D instances must
    /// already hold native storage.
    /// </summary>
    public unsafe void GetEndpoints(ref Point3D start, ref Point3D end)
    {
        Module1.a(this.Handle, start.Handle, end.Handle);
    }
    /// <summary>
    /// Like GetEndpoints, the result is written through the points' Handle fields; the ref
    /// parameters themselves are never reassigned.
    /// </summary>
    public unsafe void GetBounds(ref Point3D minimum, ref Point3D maximum)
    {
        Module1.b(this.Handle, minimum.Handle, maximum.Handle);
    }
    public unsafe bool IsValid()
    {
        return Module1.b(this.Handle);
    }
    public unsafe void SetEnabled(bool enabled)
    {
        Module1.a(this.Handle, enabled);
    }
    [HandleProcessCorruptedStateExceptions]
    protected virtual void DisposeCore(bool disposing)
    {
        if (disposing)
        {
            this.DisposeManaged();
        }
        else
        {
            this.ReleaseNative();
        }
    }
    public void Dispose()
    {
        this.DisposeCore(true);
        GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Values are distinct powers of two (2, 4, 256, 512), so they can be combined with bitwise OR.
    /// </summary>
    public enum _segmentation_method
    {
        kVLIDistPairThreshold = 2,
        kVLIDistPairGradient = 4,
        kVLIDistPairPerpendicular = 256,
        kVLIDistPairThroughCenter = 512
    }
}
