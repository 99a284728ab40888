/*
 * Owns an 8-byte native parameter block: every constructor allocates its own block, built either
 * empty with ParametersConstruct or from an existing pointer with ParametersCopy. The getters read
 * counts, sizes, numbers and text by index through Module1, and Dispose destroys and frees the
 * block. _dataType is declared here but no method uses it.
 */
using System;

public class ParameterSet : IDisposable
{
    internal unsafe ParameterHandle* handle;

    public enum _dataType
    {
        kInvalid = -1,
        kAnatomy = 0,
        kFlow = 1,
    }

    public unsafe ParameterSet(ParameterHandle* source)
    {
        // Both branches overwrite this assignment with the newly built block, so a constructed set
        // does not hold the caller's pointer.
        this.handle = source;
        if (source != null)
        {
            ParameterHandle* pObj = (ParameterHandle*)Module1.Allocate(8u);
            ParameterHandle* result;
            try
            {
                // Copies from source into a fresh block; if the copy throws, that block is freed
                // and the exception rethrown.
                result = pObj != null ? Module1.ParametersCopy(pObj, source) : null;
            }
            catch
            {
                Module1.Deallocate(pObj, 8u);
                throw;
            }
            this.handle = result;
        }
        else
        {
            // A null source gives the same empty set as the parameterless constructor.
            ParameterHandle* pObj = (ParameterHandle*)Module1.Allocate(8u);
            ParameterHandle* result;
            try
            {
                result = pObj != null ? Module1.ParametersConstruct(pObj) : null;
            }
            catch
            {
                Module1.Deallocate(pObj, 8u);
                throw;
            }
            this.handle = result;
        }
    }

    public unsafe ParameterSet()
    {
        ParameterHandle* pObj = (ParameterHandle*)Module1.Allocate(8u);
        ParameterHandle* result;
        try
        {
            result = pObj != null ? Module1.ParametersConstruct(pObj) : null;
        }
        catch
        {
            Module1.Deallocate(pObj, 8u);
            throw;
        }
        this.handle = result;
    }

    private void DoneUnmanaged()
    {
        ReleaseNative();
    }

    private unsafe void ReleaseNative()
    {
        ParameterHandle* ptr = this.handle;
        if (ptr != null)
        {
            Module1.ParametersDestroy(ptr);
            Module1.Deallocate(ptr, 8u);
        }
        // The handle is cleared even when already null, so repeated Dispose calls destroy and free
        // at most once.
        this.handle = null;
    }

    public unsafe int GetCount()
    {
        return Module1.ParametersGetCount(this.handle);
    }

    public unsafe int GetSize(int index)
    {
        return Module1.ParametersGetSize(this.handle, index);
    }

    public unsafe bool IsValid(int index)
    {
        return Module1.ParametersIsValid(this.handle, index);
    }

    public unsafe float GetSingle(int index)
    {
        return Module1.ParametersGetSingle(this.handle, index);
    }

    public unsafe float GetSingleAlt(int index)
    {
        return Module1.ParametersGetSingleAlt(this.handle, index);
    }

    public unsafe float GetSingleOffset(int index)
    {
        return Module1.ParametersGetSingleOffset(this.handle, index);
    }

    public unsafe string GetString(int index)
    {
        return Module1.ToStr(Module1.ParametersGetString(this.handle, index));
    }

    public unsafe string GetName()
    {
        return Module1.ToStr(Module1.ParametersGetName(this.handle));
    }

    public unsafe int GetInt(int index)
    {
        return Module1.ParametersGetInt(this.handle, index);
    }

    /// <summary>
    /// Both branches reach ReleaseNative; disposing only adds the DoneUnmanaged step in between.
    /// </summary>
    protected virtual void Dispose26(bool disposing)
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
        this.Dispose26(true);
        GC.SuppressFinalize(this);
    }
}
