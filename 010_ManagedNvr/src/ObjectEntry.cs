/*
 * Views one element of a native array of 320-byte records without owning it: DisposeManaged and
 * ReleaseNative are empty, so disposing frees nothing. The indexer builds a new view for another
 * element. Each getter reads the pointed-to record through Module1 and turns returned char
 * pointers into strings with Module1.e.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

public class ObjectEntry : IDisposable
{
    internal unsafe NativeServerStatusEx* Handle;
    public unsafe ObjectEntry(NativeServerStatusEx* native)
    {
        Handle = native;
    }
    ~ObjectEntry()
    {
        ReleaseNative();
    }
    private void DisposeManaged()
    {
    }
    private void ReleaseNative()
    {
    }
    /// <summary>
    /// IndexerName gives the indexer the metadata name _Deleted instead of Item; C# callers still
    /// write this[index].
    /// </summary>
    [IndexerName("_Deleted")]
    public unsafe ObjectEntry this[int index]
    {
        get
        {
            // The element address is Handle plus index times 320, so index 2 lies 640 bytes on;
            // the caller must keep index inside the native array.
            return new ObjectEntry((NativeServerStatusEx*)(index * 320 + (nint)Handle));
        }
    }
    public unsafe bool IsEmpty()
    {
        return Module1.agi(Handle);
    }
    public unsafe string GetName()
    {
        sbyte* obj = Module1.a(Handle);
        return Module1.e(obj);
    }
    public unsafe string GetDescription()
    {
        sbyte* obj = Module1.agh(Handle);
        return Module1.e(obj);
    }
    public unsafe string GetUnit()
    {
        sbyte* obj = Module1.c(Handle);
        return Module1.e(obj);
    }
    public unsafe string GetCategory()
    {
        sbyte* obj = Module1.d(Handle);
        return Module1.e(obj);
    }
    public unsafe float GetValue()
    {
        return Module1.e(Handle);
    }
    public unsafe int GetCount()
    {
        return Module1.f(Handle);
    }
    public unsafe int GetIndex()
    {
        return Module1.b(Handle);
    }
    public unsafe int GetRangeStart()
    {
        double value = Module1.g(Handle);
        // The double is truncated toward zero, so 3.7 gives 3 and -3.7 gives -3.
        return (int)value;
    }
    public unsafe int GetRangeEnd()
    {
        return Module1.h(Handle);
    }
    [HandleProcessCorruptedStateExceptions]
    protected virtual void DisposeCore(bool disposing)
    {
        if (disposing)
        {
            DisposeManaged();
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
