/*
 * Wraps a 648-byte native node list that is either allocated and constructed here (owned) or
 * passed in by pointer (borrowed). Queries for name, version, vendor, renderer, count and enabled
 * state go straight to native calls. The indexer steps through a contiguous array of such lists
 * and returns borrowed views. Disposal destroys and frees an owned list only; a borrowed list is
 * left untouched.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Managed wrapper for a native node list, either owned or viewed as one element of an array.
/// </summary>
public class FrameBuffer : IDisposable
{
    internal unsafe NativeHl7NodeList* Handle;
    /// <summary>
    /// Set true only by the parameterless constructor, and it decides whether ReleaseNative
    /// destroys and frees Handle.
    /// </summary>
    internal bool OwnsHandle;

    public unsafe FrameBuffer(NativeHl7NodeList* list)
    {
        Handle = list;
        OwnsHandle = false;
    }

    public unsafe FrameBuffer()
    {
        OwnsHandle = true;
        // If ConstructNodeList throws, constructed stays false and the finally block frees the raw
        // memory. A null allocation leaves Handle null.
        NativeHl7NodeList* memory = (NativeHl7NodeList*)NativeMethods.Allocate(648u);
        bool constructed = false;
        NativeHl7NodeList* list;
        try
        {
            if (memory != null)
            {
                list = NativeMethods.ConstructNodeList(memory);
            }
            else
            {
                list = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                NativeMethods.Free((void*)memory, 648u);
            }
        }
        Handle = list;
    }

    private void DisposedHandling()
    {
        ReleaseNative();
    }

    private unsafe void ReleaseNative()
    {
        if (OwnsHandle)
        {
            NativeHl7NodeList* list = Handle;
            if (list != null)
            {
                NativeMethods.DestroyNodeList(list);
                NativeMethods.Free((void*)list, 648u);
            }
            // Handle is cleared only for an owned list, so a second Dispose finds null and does
            // not destroy it again.
            Handle = null;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsNull()
    {
        // Handle is passed to the native check as is, even when it is null.
        return NativeMethods.IsNodeListNull(Handle);
    }

    public unsafe FrameBuffer this[int index]
    {
        get
        {
            // Moves in 648-byte steps with no bounds check; for example, index 2 gives Handle +
            // 1296 bytes. The result borrows that memory, so disposing it frees nothing.
            return new FrameBuffer((NativeHl7NodeList*)((byte*)Handle + index * 648));
        }
    }

    public unsafe string GetName()
    {
        return NativeMethods.ToManagedString(NativeMethods.GetNodeListName(Handle));
    }

    public unsafe string GetVersion()
    {
        return NativeMethods.ToManagedString(NativeMethods.GetNodeListVersion(Handle));
    }

    public unsafe string GetVendor()
    {
        return NativeMethods.ToManagedString(NativeMethods.GetNodeListVendor(Handle));
    }

    public unsafe string GetRenderer()
    {
        return NativeMethods.ToManagedString(NativeMethods.GetNodeListRenderer(Handle));
    }

    public unsafe int GetCount()
    {
        return NativeMethods.GetNodeListCount(Handle);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsEnabled()
    {
        // The native result is an integer, and any non-zero value counts as enabled.
        return NativeMethods.IsNodeListEnabled(Handle) != 0;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both branches end in ReleaseNative, either directly or through DisposedHandling.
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
