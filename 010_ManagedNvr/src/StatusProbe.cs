/*
 * Wraps a native object in Handle and exposes one query, GetState, through Module1.a. Dispose and
 * the finalizer both reach ReleaseNative, and Dispose suppresses finalization afterward.
 */
using System;
using System.Runtime.ExceptionServices;

public partial class StatusProbe : IDisposable
{
    internal unsafe NativeMultiContourList* Handle;
    ~StatusProbe()
    {
        this.ReleaseNative();
    }
    private void DisposeManaged()
    {
        this.ReleaseNative();
    }
    public unsafe int GetState()
    {
        return Module1.a(this.Handle);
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
