/*
 * Owns a 32-byte native crop box that the constructors get from Module1.aao and build in place
 * with Module1.a, either from six float bounds and a flags word or with no arguments. A null
 * allocation leaves Handle null rather than throwing, so later calls receive a null pointer.
 * Dispose and the finalizer both end in ReleaseNative, which clears Handle so a second call does
 * nothing.
 */
using System;
using System.Runtime.ExceptionServices;

public class CropFilter : IDisposable
{
    public enum Flags
    {
        kDisable = 0,
        kEnableX0 = 1,
        kEnableY0 = 2,
        kEnableZ0 = 4,
        kInvert0 = 8,
        kEnableX1 = 16,
        kEnableY1 = 32,
        kEnableZ1 = 64,
        kInvert1 = 128,
        kEnableX2 = 256,
        kEnableY2 = 512,
        kEnableZ2 = 1024,
        kInvert2 = 2048,
        kOrSelect = 4096,
        kInvertOutput = 8192,
        /// <summary>
        /// Composite masks combine the single bits above: kSubVolume is 1+2+4, enabling X0, Y0 and
        /// Z0, and each Invert variant equals its base plus kInvertOutput (8192), e.g.
        /// 5475+8192=13667.
        /// </summary>
        kSubVolume = 7,
        k3DCross = 5475,
        k3DCrossInvert = 13667,
        k3DFence = 5153,
        k3DFenceInvert = 13345,
        kMask = 13671
    }

    internal unsafe NativeCropBox* Handle;
    public unsafe CropFilter(float bound0, float bound1, float bound2, float bound3, float bound4, float bound5, int flags)
    {
        var memory = (NativeCropBox*)Module1.aao(32u);
        var constructed = false;
        try
        {
            if (memory != null)
            {
                this.Handle = Module1.a(memory, bound0, bound1, bound2, bound3, bound4, bound5, flags);
                constructed = true;
            }
            else
            {
                this.Handle = null;
                constructed = true;
            }
        }
        finally
        {
            // constructed is set in both branches, so this runs only when the constructor call
            // threw, handing the block and its size back to Module1.a.
            if (!constructed)
            {
                Module1.a(memory, 32u);
            }
        }
    }
    public unsafe CropFilter()
    {
        var memory = (NativeCropBox*)Module1.aao(32u);
        var constructed = false;
        try
        {
            if (memory != null)
            {
                this.Handle = Module1.a(memory);
                constructed = true;
            }
            else
            {
                this.Handle = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                Module1.a(memory, 32u);
            }
        }
    }
    ~CropFilter()
    {
        this.ReleaseNative();
    }
    private void DisposeManaged()
    {
        this.ReleaseNative();
    }
    private unsafe void ReleaseNative()
    {
        var native = this.Handle;
        if (native != null)
        {
            Module1.b(native);
            Module1.a(native, 32u);
        }
        this.Handle = null;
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
