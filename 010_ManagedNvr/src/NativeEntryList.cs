/*
 * Wraps 116-byte native entry records read at fixed offsets: an int at 0 and two text fields at 4
 * and 52. Only an instance with owned set frees the block, and the indexer wraps later records in
 * new instances.
 */
using System;

public partial class NativeEntryList : IDisposable
{
    internal unsafe EntryHandle* handle;
    internal bool owned;

    public unsafe NativeEntryList()
    {
        owned = true;
        // Zeroing the int at 0 and the first byte at 4 and at 52 makes a new list report IsEmpty
        // true and GetFlags 0.
        EntryHandle* pObj = (EntryHandle*)Module1.Allocate(116u);
        if (pObj != null)
        {
            *(int*)pObj = 0;
            *((sbyte*)pObj + 4) = 0;
            *((sbyte*)pObj + 52) = 0;
        }
        this.handle = pObj;
    }

    private void DoneUnmanaged()
    {
        ReleaseNative();
    }

    private unsafe void ReleaseNative()
    {
        if (this.owned)
        {
            // Instances with owned false leave both the block and the handle untouched.
            Module1.Deallocate(this.handle, 116u);
            this.handle = null;
        }
    }

    public unsafe Boolean IsEmpty()
    {
        return *((sbyte*)this.handle + 4) == 0;
    }

    public unsafe NativeEntryList this[int idx]
    {
        get
        {
            // Entries sit 116 bytes apart, so idx 2 starts at byte 232.
            return new NativeEntryList((EntryHandle*)((byte*)handle + idx * 116));
        }
    }

    public unsafe string GetFirstName()
    {
        return Module1.ToStr((sbyte*)this.handle + 4);
    }

    public unsafe string GetSecondName()
    {
        return Module1.ToStr((sbyte*)this.handle + 52);
    }

    public unsafe int GetFlags()
    {
        return *(int*)this.handle;
    }

    protected virtual void Dispose29(bool disposing)
    {
        if (disposing)
        {
            this.DoneUnmanaged();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    public void Dispose()
    {
        this.Dispose29(true);
        GC.SuppressFinalize(this);
    }
}
