/*
 * Takes ownership of a native device object and reads its info log, source, type name and length
 * through native getters. Dispose destroys the object, frees its 324 bytes and clears the pointer,
 * so a later Dispose does nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Managed wrapper for a native device object; exposes its info log, source, type name and length.
/// </summary>
public class VolumeInfo : IDisposable
{
    internal unsafe NativeDeviceId* Handle;
    internal bool OwnsHandle;

    public unsafe VolumeInfo(NativeDeviceId* device)
    {
        Handle = device;
        // This is always set here, so every instance destroys its device on disposal.
        OwnsHandle = true;
    }

    private void DisposedHandling()
    {
        ReleaseNative();
    }

    private unsafe void ReleaseNative()
    {
        NativeDeviceId* device = Handle;
        // Destroy runs before Free. Handle is cleared even when nothing was released.
        if (device != null && OwnsHandle)
        {
            NativeMethods.DestroyDeviceId(device);
            NativeMethods.Free((void*)device, 324u);
        }
        Handle = null;
    }

    public unsafe string GetInfoLog()
    {
        // The getters do not check Handle, so after Dispose they pass null to native code.
        return NativeMethods.ToManagedString(NativeMethods.GetDeviceInfoLog(Handle));
    }

    public unsafe string GetSource()
    {
        return NativeMethods.ToManagedString(NativeMethods.GetDeviceSource(Handle));
    }

    public unsafe string GetTypeName()
    {
        return NativeMethods.ToManagedString(NativeMethods.GetDeviceTypeName(Handle));
    }

    public unsafe int GetLength()
    {
        return NativeMethods.GetDeviceLength(Handle);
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
