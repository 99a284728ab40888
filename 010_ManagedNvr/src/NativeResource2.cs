/*
 * Owns its own 72-byte native record, made by copy-constructing from a source record, so it does
 * not depend on the source afterwards. Each query checks the handle first. Once the record is
 * gone, the queries return fixed answers: closed for IsClosed and 0 for size, lookup and status.
 * Dispose frees the block and clears the handle, and from then on those fallback answers apply.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Managed wrapper that owns a copy of a native 72-byte record.
/// </summary>
public class NativeResource2 : IDisposable
{
    internal unsafe NativeRecord72* Handle;

    private void DisposedHandling()
    {
        ReleaseNative();
    }

    private unsafe void ReleaseNative()
    {
        NativeRecord72* handle = Handle;
        if (handle != null)
        {
            NativeMethods.Free((void*)handle, 72u);
            // Clearing Handle makes a repeated Dispose do nothing and sends later queries to their
            // defaults.
            Handle = null;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsClosed()
    {
        NativeRecord72* handle = Handle;
        if (handle != null)
        {
            return NativeMethods.IsRecord72Closed(handle);
        }
        // A missing record reports as closed.
        return true;
    }

    public unsafe int GetSize()
    {
        NativeRecord72* handle = Handle;
        if (handle != null)
        {
            return NativeMethods.GetRecord72Size(handle);
        }
        return 0;
    }

    public unsafe int Lookup(int index)
    {
        NativeRecord72* handle = Handle;
        if (handle != null)
        {
            return NativeMethods.LookupRecord72(handle, index);
        }
        return 0;
    }

    public unsafe int GetStatus()
    {
        NativeRecord72* handle = Handle;
        if (handle != null)
        {
            return NativeMethods.GetRecord72Status(handle);
        }
        return 0;
    }

    internal unsafe NativeResource2(NativeRecord72* source)
    {
        // Raw allocation is followed by copy construction in place. If the copy throws, the
        // finally block frees the memory. If allocation returns null, Handle stays null and every
        // query returns its default.
        NativeRecord72* memory = (NativeRecord72*)NativeMethods.Allocate(72u);
        bool constructed = false;
        NativeRecord72* handle;
        try
        {
            if (memory != null)
            {
                handle = NativeMethods.CopyConstructRecord72(memory, source);
            }
            else
            {
                handle = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                NativeMethods.Free((void*)memory, 72u);
            }
        }
        Handle = handle;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DisposedHandling();
        }
        else
        {
            ReleaseNative();
        }
    }

    public void Dispose()
    {
        DisposeCore(true);
        GC.SuppressFinalize(this);
    }
}
