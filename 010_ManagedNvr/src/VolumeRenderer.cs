/*
 * Passes status, readiness and two render calls to a native geometry pointer it does not own.
 * Disposal only sets Handle to null and never frees the geometry. Render passes the image's handle
 * and the transform's handle. RenderWithContext passes the context's native pointer and an
 * invalidate flag.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Managed wrapper for native geometry that renders a volume image or a rendering context.
/// </summary>
public class VolumeRenderer : IDisposable
{
    internal unsafe NativeGeometry* Handle;

    public unsafe VolumeRenderer(NativeGeometry* geometry)
    {
        Handle = geometry;
    }

    private unsafe void DisposedHandling()
    {
        // Only forgets the pointer; the geometry itself is not released here.
        Handle = null;
    }

    private unsafe void ReleaseNative()
    {
        Handle = null;
    }

    public unsafe int GetStatus()
    {
        return NativeMethods.GetGeometryStatus(Handle);
    }

    public unsafe int Render(VolumeImage image, NativeMatrix transform)
    {
        // A null image throws NullReferenceException here, before any native call.
        return NativeMethods.RenderGeometry(Handle, image.handle, transform.Handle);
    }

    public unsafe int RenderWithContext(DrasaBex.Aquarius.ManagedNvr.VLIContext context, [MarshalAs(UnmanagedType.U1)] bool invalidate)
    {
        // The invalidate flag is marshalled as one byte. A null context throws
        // NullReferenceException before the native call.
        return NativeMethods.RenderGeometryWithContext(Handle, context.context, invalidate);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsReady()
    {
        return NativeMethods.IsGeometryReady(Handle);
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
