/*
 * Reads a native layout record in place at fixed offsets: a name at 0, a writable int index at 68
 * and a region address at 76. With no constructor, handle starts null and owned false; only an
 * owning instance destroys and frees the 80-byte record.
 */
using System;

public class NativeLayout : IDisposable
{
    internal unsafe LayoutHandle* handle;
    internal Boolean owned;

    private void DoneUnmanaged()
    {
        ReleaseNative();
    }

    private unsafe void ReleaseNative()
    {
        if (owned)
        {
            LayoutHandle* ptr = handle;
            if (ptr != null)
            {
                Module1.LayoutDestroy(ptr);
                Module1.Deallocate(ptr, 80u);
            }
            handle = null;
        }
    }

    public unsafe string VLIName
    {
        get
        {
            return Module1.ToStr((sbyte*)handle);
        }
    }

    public unsafe int ViewingTransformationIdx
    {
        get
        {
            return *(int*)((byte*)handle + 68);
        }
        set
        {
            *(int*)((byte*)handle + 68) = value;
        }
    }

    public unsafe Region Region
    {
        get
        {
            // Reads the 4-byte value at 76 as the address and wraps it in a new Region on every
            // access.
            return new Region((RegionHandle*)(*(int*)((byte*)handle + 76)));
        }
    }

    protected virtual void Dispose28(bool disposing)
    {
        if (disposing)
        {
            DoneUnmanaged();
        }
        else
        {
            ReleaseNative();
        }
    }

    public void Dispose()
    {
        Dispose28(true);
        GC.SuppressFinalize(this);
    }
}
