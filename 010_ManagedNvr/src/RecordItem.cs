/*
 * Wraps a 180-byte native record either as an owner or as a view: the parameterless constructor
 * allocates and constructs a record it owns, while the pointer constructor and the indexer wrap
 * existing memory without owning it. Only owners destroy and free on Dispose; the getters forward
 * to Module1, turning int flags into bools and text into strings.
 */
using System;

public class RecordItem : IDisposable
{
    internal unsafe RecordItemHandle* handle;
    internal Boolean owned;

    public unsafe RecordItem(RecordItemHandle* source)
    {
        handle = source;
        owned = false;
    }

    public unsafe RecordItem()
    {
        owned = true;
        RecordItemHandle* pObj = (RecordItemHandle*)Module1.Allocate(180u);
        RecordItemHandle* result;
        try
        {
            // A null allocation leaves the handle null; if construction throws, the block is freed
            // and the exception rethrown.
            result = pObj != null ? Module1.RecordItemConstruct(pObj) : null;
        }
        catch
        {
            Module1.Deallocate(pObj, 180u);
            throw;
        }
        this.handle = result;
    }

    private unsafe void ReleaseNative()
    {
        // Views skip this, so disposing a view leaves the memory alone and its handle unchanged.
        if (this.owned)
        {
            RecordItemHandle* ptr = this.handle;
            if (ptr != null)
            {
                Module1.RecordItemDestroy(ptr);
                Module1.Deallocate(ptr, 180u);
            }
            this.handle = null;
        }
    }

    public unsafe RecordItem this[int i]
    {
        get
        {
            // Records sit 180 bytes apart, so i = 3 starts at byte 540; the view points into this
            // object's block and must not be used after the owner is disposed.
            return new RecordItem((RecordItemHandle*)((byte*)handle + i * 180));
        }
    }

    public unsafe Boolean IsReady()
    {
        return Module1.RecordItemIsReady(this.handle);
    }

    public unsafe int GetKind()
    {
        return Module1.RecordItemGetKind(this.handle);
    }

    public unsafe Boolean HasValue()
    {
        return Module1.RecordItemHasValue(this.handle) != 0;
    }

    public unsafe Boolean HasName()
    {
        return Module1.RecordItemHasName(this.handle) != 0;
    }

    public unsafe string GetFirstText()
    {
        return Module1.ToStr(Module1.RecordItemGetFirstText(this.handle));
    }

    public unsafe string GetSecondText()
    {
        return Module1.ToStr(Module1.RecordItemGetSecondText(this.handle));
    }

    public unsafe int GetNumber()
    {
        return Module1.RecordItemGetNumber(this.handle);
    }

    public unsafe string GetThirdText()
    {
        return Module1.ToStr(Module1.RecordItemGetThirdText(this.handle));
    }

    public unsafe string GetFourthText()
    {
        return Module1.ToStr(Module1.RecordItemGetFourthText(this.handle));
    }

    public unsafe string GetFifthText()
    {
        return Module1.ToStr(Module1.RecordItemGetFifthText(this.handle));
    }

    public unsafe string GetSixthText()
    {
        return Module1.ToStr(Module1.RecordItemGetSixthText(this.handle));
    }

    protected virtual void Dispose33(bool disposing)
    {
        ReleaseNative();
    }

    public void Dispose()
    {
        Dispose33(true);
        GC.SuppressFinalize(this);
    }
}
