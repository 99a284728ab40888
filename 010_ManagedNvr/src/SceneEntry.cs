/*
 * Reads fields of a 400-byte native record at fixed byte offsets: an int id at 0, flags at 4,
 * count at 8, and C strings at 16 (title) and 144 (description). The indexer walks a contiguous
 * array of records and returns views on its elements. The one constructor sets OwnsMemory false,
 * so disposal frees nothing for these views.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// View on a native 400-byte record, or on one element of an array of such records.
/// </summary>
public class SceneEntry : IDisposable
{
    internal unsafe NativeRecord* Record;
    internal bool OwnsMemory;

    public unsafe SceneEntry this[int index]
    {
        get
        {
            // Uses 400-byte steps with no bounds check; for example, index 3 gives Record + 1200
            // bytes.
            return new SceneEntry((NativeRecord*)((byte*)Record + index * 400));
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsNull()
    {
        NativeRecord* record = Record;
        // A null pointer counts as null without calling native code. The native check runs only on
        // a real record.
        if (record == null)
        {
            return true;
        }
        return NativeMethods.IsRecordNull(record);
    }

    public unsafe int GetId()
    {
        // The getters read Record directly and do not handle null.
        return *(int*)Record;
    }

    public unsafe int GetFlags()
    {
        return *(int*)((byte*)Record + 4);
    }

    public unsafe int GetCount()
    {
        return *(int*)((byte*)Record + 8);
    }

    public unsafe string GetTitle()
    {
        return NativeMethods.ToManagedString((sbyte*)((byte*)Record + 16));
    }

    public unsafe string GetDescription()
    {
        return NativeMethods.ToManagedString((sbyte*)((byte*)Record + 144));
    }

    public unsafe SceneEntry(NativeRecord* record)
    {
        Record = record;
        OwnsMemory = false;
    }

    private void DisposedHandling()
    {
        ReleaseNative();
    }

    private unsafe void ReleaseNative()
    {
        // Only owned memory is freed and cleared.
        if (OwnsMemory)
        {
            NativeMethods.Free((void*)Record, 400u);
            Record = null;
        }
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
