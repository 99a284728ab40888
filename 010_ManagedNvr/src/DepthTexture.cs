/*
 * Allocates a native depth target and a native buffer of the same width and height, keeps both
 * pointers, and moves int depth values into the buffer through UploadDepthTarget, always with the
 * kDepth24Low format. The sizing constructor builds both objects and uploads one scratch array of
 * width*height ints. Upload later copies a managed array into a native scratch array and uploads
 * it the same way. Release destroys and frees the target, frees the buffer, and sets both fields
 * to null.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;

/// <summary>
/// Managed wrapper for a native depth target and the buffer it is uploaded to.
/// </summary>
public class DepthTexture
{
    /// <summary>
    /// Depth formats.
    /// </summary>
    public enum DepthFormat
    {
        /// <summary>
        /// The calls in this class pass NativeDepthTarget.DepthFormat.kDepth24Low directly, not a
        /// member of this enum.
        /// </summary>
        kDepth24Low,
        kDepth24High,
        kDepthFloat
    }

    internal unsafe NativeDepthTarget* DepthTarget;
    internal unsafe NativeBuffer* DepthBuffer;

    public unsafe DepthTexture(uint width, uint height)
    {
        // Raw memory is allocated and the object is built inside it. If the constructor call
        // throws, targetConstructed stays false and the finally block returns the 36 bytes. A null
        // allocation just leaves target null.
        NativeDepthTarget* targetMemory = (NativeDepthTarget*)NativeMethods.Allocate(36u);
        bool targetConstructed = false;
        NativeDepthTarget* target;
        try
        {
            if (targetMemory != null)
            {
                target = NativeMethods.ConstructDepthTarget(targetMemory, width, height, NativeDepthTarget.DepthFormat.kDepth24Low);
            }
            else
            {
                target = null;
            }
            targetConstructed = true;
        }
        finally
        {
            if (!targetConstructed)
            {
                NativeMethods.Free((void*)targetMemory, 36u);
            }
        }
        DepthTarget = target;

        NativeBuffer* bufferMemory = (NativeBuffer*)NativeMethods.Allocate(20u);
        bool bufferConstructed = false;
        NativeBuffer* buffer;
        try
        {
            if (bufferMemory != null)
            {
                // The buffer is built with depth 0 and mip level count 0.
                buffer = NativeMethods.ConstructBuffer(bufferMemory, (int)width, (int)height, 0, 0);
            }
            else
            {
                buffer = null;
            }
            bufferConstructed = true;
        }
        finally
        {
            if (!bufferConstructed)
            {
                NativeMethods.Free((void*)bufferMemory, 20u);
            }
        }
        DepthBuffer = buffer;

        uint count = width * height;
        uint byteSize;
        // Caps the element count so the shift by 2 (four bytes per int) cannot wrap. For example,
        // 640x480 gives 307200 elements and 1228800 bytes. Larger counts ask for uint.MaxValue
        // bytes.
        if (count <= 1073741823u)
        {
            byteSize = count << 2;
        }
        else
        {
            byteSize = uint.MaxValue;
        }
        int* data = (int*)NativeMethods.AllocateArray(byteSize);
        NativeMethods.UploadDepthTarget(DepthTarget, (void*)data, count << 2, DepthBuffer, NativeDepthTarget.DepthFormat.kDepth24Low);
        NativeMethods.FreeArray((void*)data);
    }

    public DepthTexture()
    {
    }

    /// <summary>
    /// Wraps an existing target, and DepthBuffer stays null.
    /// </summary>
    public unsafe DepthTexture(NativeDepthTarget* target)
    {
        DepthTarget = target;
    }

    public unsafe int Upload(int[] values)
    {
        if (values != null)
        {
            // A null array uploads nothing and still returns 0, as every path here does. Otherwise
            // the byte size follows the constructor's cap, where -1 becomes uint.MaxValue when
            // cast. Marshal.Copy then fills count ints before the upload.
            int count = values.Length;
            int byteSize;
            if ((uint)count <= 1073741823u)
            {
                byteSize = count << 2;
            }
            else
            {
                byteSize = -1;
            }
            int* data = (int*)NativeMethods.AllocateArray((uint)byteSize);
            Marshal.Copy(values, 0, (IntPtr)data, count);
            NativeMethods.UploadDepthTarget(DepthTarget, (void*)data, (uint)(count << 2), DepthBuffer, NativeDepthTarget.DepthFormat.kDepth24Low);
            if (count > 0)
            {
                NativeMethods.FreeArray((void*)data);
            }
        }
        return 0;
    }

    /// <summary>
    /// Acts only while DepthTarget is non-null, so a second call does nothing. The target is
    /// destroyed before its memory is freed, and the buffer memory is freed with its 20-byte
    /// allocation size.
    /// </summary>
    public unsafe void Release()
    {
        NativeDepthTarget* target = DepthTarget;
        if (target != null)
        {
            NativeMethods.DestroyDepthTarget(target);
            NativeMethods.Free((void*)target, 36u);
            DepthTarget = null;
            NativeMethods.Free((void*)DepthBuffer, 20u);
            DepthBuffer = null;
        }
    }
}
