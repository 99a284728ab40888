/*
 * Wraps a native object in Handle and forwards slice selection, range and clearing to Module1
 * overloads picked by name and argument count. Dispose and the finalizer both reach ReleaseNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

public partial class MaskEditor : IDisposable
{
    internal unsafe NativeContourTree* Handle;
    ~MaskEditor()
    {
        this.ReleaseNative();
    }
    private void DisposeManaged()
    {
        this.ReleaseNative();
    }
    public unsafe void SetSlice(int slice)
    {
        Module1.a(this.Handle, slice);
    }
    public unsafe void SetSliceRange(int first, int last)
    {
        Module1.a(this.Handle, first, last);
    }
    public unsafe void ClearSlice(int slice)
    {
        // Uses Module1.b, not the one-int Module1.a of SetSlice, although both take Handle and one
        // int.
        Module1.b(this.Handle, slice);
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
