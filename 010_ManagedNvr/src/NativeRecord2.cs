/*
 * Reads a native record in place: a name at offset 0, a second name at 68 and a parameter pointer
 * at 136. Like NativeLayout it has no constructor, and only an owning instance destroys and frees
 * the 140-byte record.
 */
using System;

public class NativeRecord2 : IDisposable
{
    internal unsafe RecordHandle* handle;
    internal Boolean owned;

    private void DoneUnmanaged()
    {
        ReleaseNative();
    }

    private unsafe void ReleaseNative()
    {
        if (this.owned)
        {
            RecordHandle* ptr = this.handle;
            if (ptr != null)
            {
                Module1.RecordDestroy(ptr);
                Module1.Deallocate(ptr, 140u);
            }
            this.handle = null;
        }
    }

    public unsafe string VLIName
    {
        get
        {
            return Module1.ToStr((sbyte*)handle);
        }
    }

    public unsafe string BitmapVolumeName
    {
        get
        {
            return Module1.ToStr((sbyte*)handle + 68);
        }
    }

    public unsafe ParameterSet Parameters
    {
        get
        {
            ParameterHandle* parameters = *(ParameterHandle**)((byte*)handle + 136);
            if (parameters == null)
            {
                return null;
            }
            // ParameterSet builds its own 8-byte block from this pointer with ParametersCopy, so
            // disposing the result releases that block, not the record.
            return new ParameterSet(parameters);
        }
    }

    protected virtual void Dispose27(bool disposing)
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
        Dispose27(true);
        GC.SuppressFinalize(this);
    }
}
