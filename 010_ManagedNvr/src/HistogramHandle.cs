/*
 * Wraps a native object passed to the constructor, which sets IsOwned to false. Count, bin,
 * maximum and percentile queries go to Module1 overloads told apart by argument count. Both
 * disposal paths end in ReleaseNative.
 */
using System;
using System.Runtime.ExceptionServices;

public partial class HistogramHandle : IDisposable
{
    internal unsafe NativeContourList* Handle;
    internal bool IsOwned;
    public unsafe HistogramHandle(NativeContourList* native)
    {
        this.Handle = native;
        this.IsOwned = false;
    }
    ~HistogramHandle()
    {
        this.ReleaseNative();
    }
    private void DisposeManaged()
    {
        this.ReleaseNative();
    }
    public unsafe int GetBinCount(int first, int last)
    {
        return Module1.a(this.Handle, first, last);
    }
    public unsafe int GetTotal()
    {
        return Module1.a(this.Handle);
    }
    public unsafe int GetBin(int index)
    {
        return Module1.a(this.Handle, index);
    }
    public unsafe int GetMaximum()
    {
        return Module1.b(this.Handle);
    }
    public unsafe int GetPercentile(int percent)
    {
        return Module1.b(this.Handle, percent);
    }
    public unsafe int GetValueAt(Point3D point)
    {
        // Passes a pointer 80 bytes into the native object, typed as a60*, instead of Handle
        // itself, so the Module1.a overload for a60* takes the point lookup.
        return Module1.a((a60*)((nint)this.Handle + 80), point.Handle);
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
}
