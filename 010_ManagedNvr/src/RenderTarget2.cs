/*
 * Allocates a 20-byte native buffer and constructs it with width, height, depth and mip level
 * count. It then calls SetBufferEnabled(false), so the buffer starts disabled until
 * SetEnabled(true) is called. All queries, Bind and the enable switch pass Handle straight to
 * native calls. Dispose frees the buffer memory and clears Handle.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Managed wrapper that owns a native buffer used as a render target.
/// </summary>
public class RenderTarget2 : IDisposable
{
    internal unsafe NativeBuffer* Handle;

    public unsafe RenderTarget2(int width, int height, int depth, int mipLevels)
    {
        // If ConstructBuffer throws, constructed stays false and the finally block returns the 20
        // bytes before the exception leaves the constructor. A null allocation gives a null
        // buffer.
        NativeBuffer* memory = (NativeBuffer*)NativeMethods.Allocate(20u);
        bool constructed = false;
        NativeBuffer* buffer;
        try
        {
            if (memory != null)
            {
                buffer = NativeMethods.ConstructBuffer(memory, width, height, depth, mipLevels);
            }
            else
            {
                buffer = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                NativeMethods.Free((void*)memory, 20u);
            }
        }
        Handle = buffer;
        // The disabled state is set through the local pointer, which is null if allocation failed.
        NativeMethods.SetBufferEnabled(buffer, false);
    }

    /// <summary>
    /// Behaves like the four-argument constructor with depth 0 and mip levels 0.
    /// </summary>
    public unsafe RenderTarget2(int width, int height)
    {
        NativeBuffer* memory = (NativeBuffer*)NativeMethods.Allocate(20u);
        bool constructed = false;
        NativeBuffer* buffer;
        try
        {
            if (memory != null)
            {
                buffer = NativeMethods.ConstructBuffer(memory, width, height, 0, 0);
            }
            else
            {
                buffer = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                NativeMethods.Free((void*)memory, 20u);
            }
        }
        Handle = buffer;
        NativeMethods.SetBufferEnabled(buffer, false);
    }

    public unsafe int GetWidth()
    {
        return NativeMethods.GetBufferWidth(Handle);
    }

    public unsafe int GetHeight()
    {
        return NativeMethods.GetBufferHeight(Handle);
    }

    public unsafe int GetDepth()
    {
        return NativeMethods.GetBufferDepth(Handle);
    }

    public unsafe int GetMipLevels()
    {
        return NativeMethods.GetBufferMipLevels(Handle);
    }

    public unsafe void Bind()
    {
        // Binding is passed on without checking IsValid or IsComplete first.
        NativeMethods.BindBuffer(Handle);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsValid()
    {
        return NativeMethods.IsBufferValid(Handle);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsMultisampled()
    {
        return NativeMethods.IsBufferMultisampled(Handle);
    }

    /// <summary>
    /// The bool is marshalled as a single byte for the native call.
    /// </summary>
    public unsafe void SetEnabled([MarshalAs(UnmanagedType.U1)] bool enabled)
    {
        NativeMethods.SetBufferEnabled(Handle, enabled);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsComplete()
    {
        return NativeMethods.IsBufferComplete(Handle);
    }

    private void DisposedHandling()
    {
        ReleaseNative();
    }

    private unsafe void ReleaseNative()
    {
        // Frees the block with its allocation size and clears Handle. This runs from both dispose
        // paths.
        NativeMethods.Free((void*)Handle, 20u);
        Handle = null;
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
