/*
 * Owns a 464-byte native query block: the constructor allocates and constructs it, Execute and the
 * getters forward to Module1 with that handle, and Dispose destroys and frees it.
 */
using System;

public class NativeQuery : IDisposable
{
    internal unsafe QueryHandle* handle;

    public unsafe NativeQuery()
    {
        QueryHandle* pObj = (QueryHandle*)Module1.Allocate(464u);
        QueryHandle* result;
        try
        {
            // A null allocation leaves the handle null; if construction throws, the raw block is
            // freed before the exception is rethrown.
            result = pObj != null ? Module1.QueryConstruct(pObj) : null;
        }
        catch
        {
            Module1.Deallocate(pObj, 464u);
            throw;
        }
        this.handle = result;
    }

    private unsafe void ReleaseNative()
    {
        QueryHandle* ptr = this.handle;
        if (ptr != null)
        {
            QueryHandle* pThis = ptr;
            Module1.QueryDestroy(pThis);
            Module1.Deallocate(pThis, 464u);
            // Clearing the handle makes a second release find null and skip both destroy and free.
            this.handle = null;
        }
    }

    public unsafe int Execute(int presetId, int flags)
    {
        return Module1.QueryExecute(this.handle, presetId, flags);
    }

    public unsafe string GetName()
    {
        return Module1.ToStr(Module1.QueryGetName(this.handle));
    }

    public unsafe string GetDescription()
    {
        return Module1.ToStr(Module1.QueryGetDescription(this.handle));
    }

    public unsafe string GetPath()
    {
        return Module1.ToStr(Module1.QueryGetPath(this.handle));
    }

    public unsafe string GetLabel()
    {
        return Module1.ToStr(Module1.QueryGetLabel(this.handle));
    }

    public unsafe int GetCount()
    {
        return Module1.QueryGetCount(this.handle);
    }

    public unsafe int GetTotal()
    {
        return Module1.QueryGetTotal(this.handle);
    }

    protected virtual void Dispose34(bool disposing)
    {
        this.ReleaseNative();
    }

    public void Dispose()
    {
        Dispose34(true);
        GC.SuppressFinalize(this);
    }
}
