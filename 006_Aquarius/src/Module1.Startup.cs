/*
 * Holds raw pointer helpers for two vectors of 8-byte elements, one of transform items and one of
 * pair records, plus the load, unload and exit-handler bookkeeping of a mixed managed and native
 * module. The vector helpers treat a vector or cursor as three 32-bit words, with the base at
 * offset 0 and the capacity end at offset 8, and derive counts, growth sizes and element addresses
 * from those words. Copying goes through CopyTransformRange or CopyPairRange, which pass default
 * allocator states on to the full copy routines. LoadModuleOrFail sets a GC handle's string target
 * to a stage message before each step, counts the domain, and on failure undoes that count through
 * ReportNestedFailure before throwing with the last message. Exit handlers go into an encoded,
 * growable table that RegisterAtExitHandler changes only while holding the monitor of a
 * reference-counted lock object.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Only address arithmetic happens here and nothing is read or checked, so the caller must make
    /// sure the storage block really extends past its first 8 bytes before dereferencing the
    /// result.
    /// </summary>
    internal static unsafe WallAnalysisInput.Item** OffsetPastHeader(TransformStorage* storage)
    {
        // Item pointers start 8 bytes into the storage block.
        return (WallAnalysisInput.Item**)((nint)storage + 8);
    }

    /// <summary>
    /// A plain reinterpretation at offset 0: the storage, data and allocator views all share one
    /// address, so a write through one view is seen through the others.
    /// </summary>
    internal static unsafe TransformData* GetTransformData(TransformStorage* storage)
    {
        return (TransformData*)storage;
    }

    /// <summary>
    /// Gives the same result as GetTransformData, and either one can be used.
    /// </summary>
    internal static unsafe TransformData* GetTransformDataAlt(TransformStorage* storage)
    {
        return (TransformData*)storage;
    }

    /// <summary>
    /// The allocator view starts at the same address as the data, which is why the copy helpers can
    /// pass the vector itself as its allocator.
    /// </summary>
    internal static unsafe TransformAllocator* GetTransformAllocator(TransformStorage* storage)
    {
        return (TransformAllocator*)storage;
    }

    /// <summary>
    /// Forwards to CopyTransformRange with the vector reinterpreted as its allocator and drops the
    /// returned end pointer; CopyTransformsIntoReturn is the variant that hands it back.
    /// </summary>
    internal static unsafe void CopyTransformsInto(TransformVector* vector, WallAnalysisInput.Item* first, WallAnalysisInput.Item* last, WallAnalysisInput.Item* dest)
    {
        CopyTransformRange(first, last, dest, (TransformAllocator*)vector);
    }

    /// <summary>
    /// Moves the three pointer words from source to target, then zeroes the source so only one
    /// vector owns the buffer afterwards.
    /// </summary>
    internal static unsafe void TransferBuffer(TransformVector* target, TransformVector* source, Allocator tag)
    {
        *(int*)target = *(int*)source;
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)source = 0;
        *(int*)((nint)source + 4) = 0;
        *(int*)((nint)source + 8) = 0;
    }

    /// <summary>
    /// Picks one of three allocation paths from the byte size: nothing for zero, AllocateRaw below
    /// 4096 bytes, and AllocateAligned at 4096 bytes or more. Example: 511 items are 4088 bytes and
    /// go through AllocateRaw, while 512 items are 4096 bytes and go through AllocateAligned.
    /// </summary>
    internal static unsafe WallAnalysisInput.Item* AllocateBuffer(TransformAllocator* allocator, uint count)
    {
        // Elements are 8 bytes, so the byte size is count shifted left by 3. Example: 100 items
        // need 800 bytes.
        uint byteCount = count << 3;
        void* buffer;
        // Above 536870911 items the byte count would overflow 32 bits, so the request is pinned to
        // uint.MaxValue and routed to the aligned path instead of wrapping to a small size.
        if (536870911u < count)
        {
            // byteCount is assigned here only to carry the clamped size into AllocateAligned.
            byteCount = uint.MaxValue;
            buffer = AllocateAligned(byteCount);
        }
        else if (byteCount < 4096u)
        {
            // A zero count allocates nothing and returns null, so callers must accept a null
            // buffer for an empty vector.
            if (byteCount != 0u)
            {
                buffer = AllocateRaw(byteCount);
            }
            else
            {
                buffer = null;
            }
        }
        else
        {
            buffer = AllocateAligned(byteCount);
        }
        return (WallAnalysisInput.Item*)buffer;
    }

    /// <summary>
    /// The pair views mirror the transform views: holder, data and allocator all refer to the same
    /// address.
    /// </summary>
    internal static unsafe PairData* GetPairData(PairStorageHolder* holder)
    {
        return (PairData*)holder;
    }

    internal static unsafe PairData* GetPairDataAlt(PairStorageHolder* holder)
    {
        return (PairData*)holder;
    }

    internal static unsafe PairAllocator* GetPairAllocator(PairStorageHolder* holder)
    {
        return (PairAllocator*)holder;
    }

    /// <summary>
    /// The body is empty, so calling it leaves both target and source unchanged.
    /// </summary>
    internal static unsafe void NoOpPairStorage(PairStorage* target, PairStorage* source)
    {
    }

    /// <summary>
    /// Forwards to CopyPairRange with the vector reinterpreted as its allocator and drops the
    /// returned end pointer.
    /// </summary>
    internal static unsafe void CopyPairsIntoTagged(PairVector* vector, TransformPairRecord.Item* first, TransformPairRecord.Item* last, TransformPairRecord.Item* dest, Allocator tag)
    {
        CopyPairRange(first, last, dest, (PairAllocator*)vector);
    }

    /// <summary>
    /// The holder views behave like the storage views above: each one is the holder's own address
    /// under another type.
    /// </summary>
    internal static unsafe TransformData* GetHolderTransformData(TransformStorageHolder* holder)
    {
        return (TransformData*)holder;
    }

    internal static unsafe TransformData* GetHolderTransformDataAlt(TransformStorageHolder* holder)
    {
        return (TransformData*)holder;
    }

    internal static unsafe TransformAllocator* GetHolderTransformAllocator(TransformStorageHolder* holder)
    {
        return (TransformAllocator*)holder;
    }

    /// <summary>
    /// The body is empty, so neither storage block is touched.
    /// </summary>
    internal static unsafe void NoOpTransformStorage(TransformStorage* target, TransformStorage* source)
    {
    }

    /// <summary>
    /// Does the same as CopyTransformsInto: the copy goes through CopyTransformRange and its end
    /// pointer is dropped.
    /// </summary>
    internal static unsafe void CopyTransformsIntoTagged(TransformVector* vector, WallAnalysisInput.Item* first, WallAnalysisInput.Item* last, WallAnalysisInput.Item* dest, Allocator tag)
    {
        CopyTransformRange(first, last, dest, (TransformAllocator*)vector);
    }

    /// <summary>
    /// Returns its argument unchanged; the A, B, C and Identity pointer helpers below all behave
    /// this way.
    /// </summary>
    internal static unsafe TransformPairRecord.Item* PairPointerA(TransformPairRecord.Item* item)
    {
        return item;
    }

    internal static unsafe TransformPairRecord.Item* Identity(TransformPairRecord.Item* item)
    {
        return item;
    }

    internal static unsafe TransformPairRecord.Item* PairPointerB(TransformPairRecord.Item* item)
    {
        return item;
    }

    /// <summary>
    /// Returns the vector pointer as given, and PairVectorB does the same.
    /// </summary>
    internal static unsafe PairVector* PairVectorA(PairVector* vector)
    {
        return vector;
    }

    internal static unsafe PairVector* PairVectorB(PairVector* vector)
    {
        return vector;
    }

    /// <summary>
    /// Returns the item pointer as given, and the other transform pointer helpers do the same.
    /// </summary>
    internal static unsafe WallAnalysisInput.Item* TransformPointerA(WallAnalysisInput.Item* item)
    {
        return item;
    }

    internal static unsafe WallAnalysisInput.Item* Identity(WallAnalysisInput.Item* item)
    {
        return item;
    }

    internal static unsafe WallAnalysisInput.Item* TransformPointerB(WallAnalysisInput.Item* item)
    {
        return item;
    }

    internal static unsafe TransformVector* TransformVectorA(TransformVector* vector)
    {
        return vector;
    }

    internal static unsafe TransformVector* TransformVectorB(TransformVector* vector)
    {
        return vector;
    }

    internal static unsafe void NoOpPairAllocator(PairAllocator* target, PairAllocator* source)
    {
    }

    /// <summary>
    /// Zeroes all three words and returns the holder, leaving it empty; ComputePairCapacity on a
    /// vector laid out like this sees capacity 0.
    /// </summary>
    internal static unsafe PairStorageHolder* InitPairHolder(PairStorageHolder* holder, InitTag tag)
    {
        *(int*)holder = 0;
        *(int*)((nint)holder + 4) = 0;
        *(int*)((nint)holder + 8) = 0;
        return holder;
    }

    /// <summary>
    /// The body is empty, so calling it on any range, including an empty one, has no effect.
    /// </summary>
    internal static unsafe void DestroyPairRange(TransformPairRecord.Item* first, TransformPairRecord.Item* last, PairAllocator* allocator)
    {
    }

    internal static unsafe void NoOpTransformAllocator(TransformAllocator* target, TransformAllocator* source)
    {
    }

    /// <summary>
    /// Zeroes all three words the same way as InitPairHolder and returns the holder so the call can
    /// be chained.
    /// </summary>
    internal static unsafe TransformStorageHolder* InitTransformHolder(TransformStorageHolder* holder, InitTag tag)
    {
        *(int*)holder = 0;
        *(int*)((nint)holder + 4) = 0;
        *(int*)((nint)holder + 8) = 0;
        return holder;
    }

    /// <summary>
    /// The body is empty, so the items in the range are left exactly as they were.
    /// </summary>
    internal static unsafe void DestroyTransformRange(WallAnalysisInput.Item* first, WallAnalysisInput.Item* last, TransformAllocator* allocator)
    {
    }

    /// <summary>
    /// Creates fresh default allocator states and passes stateB before stateA to CopyPairRangeFull;
    /// the returned pointer comes straight from that call.
    /// </summary>
    internal static unsafe TransformPairRecord.Item* CopyPairRange(TransformPairRecord.Item* first, TransformPairRecord.Item* last, TransformPairRecord.Item* dest, PairAllocator* allocator)
    {
        AllocatorStateA stateA = default(AllocatorStateA);
        AllocatorStateB stateB = default(AllocatorStateB);
        return CopyPairRangeFull(first, last, dest, allocator, stateB, stateA);
    }

    /// <summary>
    /// Subtraction binds tighter than the shift, so the byte difference is computed first. Example:
    /// words 4096 and 4136 differ by 40 bytes, which gives 5 elements. If last is below first, the
    /// arithmetic shift keeps the count negative.
    /// </summary>
    internal static unsafe int CountBetween(TransformPairRecord.Item** first, TransformPairRecord.Item** last)
    {
        // Pointer difference in bytes divided by the 8-byte element size; the pointers are read as
        // 32-bit values.
        return *(int*)last - *(int*)first >> 3;
    }

    /// <summary>
    /// Same pattern as CopyPairRange: fresh default states, passed in B-then-A order to
    /// CopyTransformRangeFull.
    /// </summary>
    internal static unsafe WallAnalysisInput.Item* CopyTransformRange(WallAnalysisInput.Item* first, WallAnalysisInput.Item* last, WallAnalysisInput.Item* dest, TransformAllocator* allocator)
    {
        AllocatorStateA stateA = default(AllocatorStateA);
        AllocatorStateB stateB = default(AllocatorStateB);
        return CopyTransformRangeFull(first, last, dest, allocator, stateB, stateA);
    }

    /// <summary>
    /// Same count as the pair overload: byte difference of the two pointed-to words, shifted right
    /// by 3.
    /// </summary>
    internal static unsafe int CountBetween(WallAnalysisInput.Item** first, WallAnalysisInput.Item** last)
    {
        return *(int*)last - *(int*)first >> 3;
    }

    /// <summary>
    /// Zeroes the three words and returns the same pointer so the call can be chained.
    /// </summary>
    internal static unsafe PairData* ClearPairData(PairData* data)
    {
        *(int*)data = 0;
        *(int*)((nint)data + 4) = 0;
        *(int*)((nint)data + 8) = 0;
        return data;
    }

    internal static unsafe uint ComputePairCapacity(PairVector* vector, uint requested)
    {
        // The vector keeps first at offset 0 and the capacity end at offset 8; the difference
        // shifted right by 3 is the capacity in 8-byte elements.
        uint capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 3);
        // half rounds down. Example: capacity 5 gives half 2 and grown 7.
        uint half = capacity >> 1;
        // Growth is by half again. If capacity plus half would pass the 536870911 element limit,
        // the requested size is returned unchanged instead of an overflowed value.
        if (capacity > 536870911u - half)
        {
            // Example of the limit check: capacity 400000000 has half 200000000, the limit minus
            // half is 336870911, and since 400000000 is larger the requested size comes back as
            // is.
            return requested;
        }
        uint grown = half + capacity;
        uint result;
        // Example: capacity 10 grows to 15; a request for 20 returns 20, a request for 12 returns
        // 15.
        if (grown >= requested)
        {
            result = grown;
        }
        else
        {
            result = requested;
        }
        return result;
    }

    /// <summary>
    /// Returns the end of the copied range that CopyPairRange hands back.
    /// </summary>
    internal static unsafe TransformPairRecord.Item* CopyPairsInto(PairVector* vector, TransformPairRecord.Item* first, TransformPairRecord.Item* last, TransformPairRecord.Item* dest)
    {
        return CopyPairRange(first, last, dest, (PairAllocator*)vector);
    }

    internal static unsafe PairAllocator* PairAllocatorA(PairAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Zeroes the three words and returns the same pointer, matching ClearPairData.
    /// </summary>
    internal static unsafe TransformData* ClearTransformData(TransformData* data)
    {
        *(int*)data = 0;
        *(int*)((nint)data + 4) = 0;
        *(int*)((nint)data + 8) = 0;
        return data;
    }

    internal static unsafe uint ComputeTransformCapacity(TransformVector* vector, uint requested)
    {
        // Same half-again growth rule as the pair vector: capacity 8 becomes 12 unless more is
        // requested.
        uint capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 3);
        uint half = capacity >> 1;
        // A zero-capacity vector gives half 0 and grown 0, so the requested size is returned.
        if (capacity > 536870911u - half)
        {
            return requested;
        }
        uint grown = half + capacity;
        uint result;
        if (grown >= requested)
        {
            result = grown;
        }
        else
        {
            result = requested;
        }
        return result;
    }

    /// <summary>
    /// Unlike CopyTransformsInto, this overload passes the end pointer from CopyTransformRange back
    /// to the caller.
    /// </summary>
    internal static unsafe WallAnalysisInput.Item* CopyTransformsIntoReturn(TransformVector* vector, WallAnalysisInput.Item* first, WallAnalysisInput.Item* last, WallAnalysisInput.Item* dest)
    {
        return CopyTransformRange(first, last, dest, (TransformAllocator*)vector);
    }

    /// <summary>
    /// Returns the allocator pointer as given, and TransformAllocatorB does the same.
    /// </summary>
    internal static unsafe TransformAllocator* TransformAllocatorA(TransformAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// The tagged no-op and destroy overloads have empty bodies, so none of them touches its
    /// arguments.
    /// </summary>
    internal static unsafe void NoOpPairAllocatorTagged(PairAllocator* target, PairAllocator* source, Allocator tag)
    {
    }

    internal static unsafe void DestroyPairRangeTagged(TransformPairRecord.Item* first, TransformPairRecord.Item* last, PairAllocator* allocator, Allocator tag)
    {
    }

    internal static unsafe void NoOpTransformAllocatorTagged(TransformAllocator* target, TransformAllocator* source, Allocator tag)
    {
    }

    internal static unsafe void DestroyTransformRangeTagged(WallAnalysisInput.Item* first, WallAnalysisInput.Item* last, TransformAllocator* allocator, Allocator tag)
    {
    }

    internal static unsafe TransformPairRecord.Item* PairPointerC(TransformPairRecord.Item* item)
    {
        return item;
    }

    /// <summary>
    /// Computes the same count as CountBetween, the byte difference of the two pointed-to words
    /// shifted right by 3, and the tag does not change the result.
    /// </summary>
    internal static unsafe int ElementCount16(TransformPairRecord.Item** first, TransformPairRecord.Item** last, CountTag tag)
    {
        return *(int*)last - *(int*)first >> 3;
    }

    /// <summary>
    /// The offset argument does not move the pointer; the item comes back as given.
    /// </summary>
    internal static unsafe TransformPairRecord.Item* Identity(TransformPairRecord.Item* item, int offset)
    {
        return item;
    }

    /// <summary>
    /// Returns the tag pointer, and the two range pointers are not read.
    /// </summary>
    internal static unsafe AllocatorTag* SelectBx(AllocatorTag* tag, TransformPairRecord.Item** first, TransformPairRecord.Item** last)
    {
        return tag;
    }

    /// <summary>
    /// Stores the pointer as a single 32-bit word, the same width the count and index helpers read
    /// back.
    /// </summary>
    internal static unsafe void AssignPointer(TransformPairRecord.Item** slot, TransformPairRecord.Item* value)
    {
        *(int*)slot = (int)value;
    }

    internal static unsafe WallAnalysisInput.Item* TransformPointerC(WallAnalysisInput.Item* item)
    {
        return item;
    }

    internal static unsafe int ElementCount16(WallAnalysisInput.Item** first, WallAnalysisInput.Item** last, CountTag tag)
    {
        return *(int*)last - *(int*)first >> 3;
    }

    internal static unsafe WallAnalysisInput.Item* Identity(WallAnalysisInput.Item* item, int offset)
    {
        return item;
    }

    internal static unsafe AllocatorTag* SelectBx(AllocatorTag* tag, WallAnalysisInput.Item** first, WallAnalysisInput.Item** last)
    {
        return tag;
    }

    /// <summary>
    /// Same 32-bit store as the pair overload, so the slot can then be read by CountBetween and
    /// ElementCount16.
    /// </summary>
    internal static unsafe void AssignPointer(WallAnalysisInput.Item** slot, WallAnalysisInput.Item* value)
    {
        *(int*)slot = (int)value;
    }

    internal static unsafe WallAnalysisInput.Item* RewindTransformCursor(TransformCursor* cursor)
    {
        // Moves the current position back to the saved start at offset 4 and returns it.
        int start = *(int*)((nint)cursor + 4);
        *(int*)cursor = start;
        // The allocator word at offset 8 is left untouched, and a cursor built by
        // InitTransformCursor rewinds to the first it was given.
        return (WallAnalysisInput.Item*)start;
    }

    /// <summary>
    /// The body is empty, so the cursor keeps its three words after release.
    /// </summary>
    internal static unsafe void ReleaseTransformCursor(TransformCursor* cursor)
    {
    }

    /// <summary>
    /// Current and start both begin at first; the allocator pointer is kept at offset 8.
    /// </summary>
    internal static unsafe TransformCursor* InitTransformCursor(TransformCursor* cursor, WallAnalysisInput.Item* first, TransformAllocator* allocator)
    {
        *(int*)cursor = (int)first;
        *(int*)((nint)cursor + 4) = (int)first;
        *(int*)((nint)cursor + 8) = (int)allocator;
        return cursor;
    }

    /// <summary>
    /// Works like RewindTransformCursor: the start word at offset 4 becomes the current position
    /// and is returned.
    /// </summary>
    internal static unsafe TransformPairRecord.Item* RewindPairCursor(PairCursor* cursor)
    {
        int start = *(int*)((nint)cursor + 4);
        *(int*)cursor = start;
        return (TransformPairRecord.Item*)start;
    }

    internal static unsafe void ReleasePairCursor(PairCursor* cursor)
    {
    }

    /// <summary>
    /// Uses the same three-word layout as InitTransformCursor: current at 0, start at 4 and
    /// allocator at 8.
    /// </summary>
    internal static unsafe PairCursor* InitPairCursor(PairCursor* cursor, TransformPairRecord.Item* first, PairAllocator* allocator)
    {
        *(int*)cursor = (int)first;
        *(int*)((nint)cursor + 4) = (int)first;
        *(int*)((nint)cursor + 8) = (int)allocator;
        return cursor;
    }

    internal static unsafe PairAllocator* PairAllocatorB(PairAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe TransformAllocator* TransformAllocatorB(TransformAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// index is not compared against the vector's size, so callers must keep it below the element
    /// count. Example: index 3 addresses 24 bytes past the base.
    /// </summary>
    internal static unsafe TransformPairRecord.Item* PairAt(PairVector* vector, uint index)
    {
        // Indexing assumes 8-byte elements and a 32-bit base pointer at offset 0 of the vector.
        return (TransformPairRecord.Item*)((int)(index * 8u) + *(int*)vector);
    }

    /// <summary>
    /// Forwards the item straight to EmplaceTransformCore, which does the insertion.
    /// </summary>
    internal static unsafe void EmplaceTransform(TransformVector* vector, WallAnalysisInput.Item* item)
    {
        EmplaceTransformCore(vector, item);
    }

    internal static unsafe WallAnalysisInput.Item* TransformPointerD(WallAnalysisInput.Item* item)
    {
        return item;
    }

    /// <summary>
    /// There is no bounds check, so index must stay below the number of 36-byte entries the vector
    /// holds.
    /// </summary>
    internal static unsafe Entry* EntryAt(Vector* vector, uint index)
    {
        // Entries are 36 bytes wide; index 2 lands 72 bytes past the base pointer.
        return (Entry*)((int)(index * 36u) + *(int*)vector);
    }

    /// <summary>
    /// count is reinterpreted as unsigned before it is forwarded, so a count of -1 reaches
    /// InvokeWithBufferCore as 4294967295.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void InvokeWithBuffer(void* buffer, uint size, int count, delegate*<void*, void> callback)
    {
        InvokeWithBufferCore(buffer, size, (uint)count, callback);
    }

    /// <summary>
    /// Always throws, keeping both exceptions; nested is null when the cleanup failure was not an
    /// Exception object.
    /// </summary>
    internal static void ThrowNestedException(Exception primary, Exception nested)
    {
        throw new CppModuleNestedException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", primary, nested);
    }

    /// <summary>
    /// Always throws a CppModuleLoadFailureException carrying only the message.
    /// </summary>
    internal static void ThrowLoadFailure(string message)
    {
        throw new CppModuleLoadFailureException(message);
    }

    /// <summary>
    /// Same as the one-argument overload but keeps inner as the cause; LoadModuleOrFail passes null
    /// here when it catches a non-Exception throw.
    /// </summary>
    internal static void ThrowLoadFailure(string message, Exception inner)
    {
        throw new CppModuleLoadFailureException(message, inner);
    }

    /// <summary>
    /// Hands the handler to the shared ModuleUninitializer instance, which keeps it for module
    /// teardown.
    /// </summary>
    internal static void RegisterUnloadHandler(EventHandler handler)
    {
        ModuleUninitializer.Instance.AddHandler(handler);
    }

    /// <summary>
    /// The multi-byte fields are read in the host's byte order straight from the 16 bytes at
    /// source.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Guid ReadGuid(NativeGuid* source)
    {
        // Field order follows the native GUID layout: a 32-bit value, two 16-bit values, then
        // eight single bytes.
        Guid guid = new Guid((uint)(*(int*)source), *(ushort*)((nint)source + 4), *(ushort*)((nint)source + 6),
            *(byte*)((nint)source + 8), *(byte*)((nint)source + 9), *(byte*)((nint)source + 10), *(byte*)((nint)source + 11),
            *(byte*)((nint)source + 12), *(byte*)((nint)source + 13), *(byte*)((nint)source + 14), *(byte*)((nint)source + 15));
        return guid;
    }

    /// <summary>
    /// Returns true only when threadCount is above 1, so both 0 and 1 give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasMultipleThreads()
    {
        int result;
        if (threadCount > 1u)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }

    [SecuritySafeCritical]
    internal static unsafe int KeepAliveInt(void* state)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunFinalizer()
    {
        int result;
        // True when per-process state exists but was not initialized, or native state exists and
        // native startup never ran.
        if (HasPerProcessState() && !perProcessInitialized || HasNativeState() && !nativeInitialized && nativeStartupState == __scrt_native_startup_state.uninitialized)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return (byte)result != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInitialized()
    {
        return initialized;
    }

    /// <summary>
    /// FirstCount gates OnDomainUnload, so once it is cleared an unload event does nothing.
    /// </summary>
    internal static void ClearCounterA()
    {
        FirstCount = 0;
    }

    /// <summary>
    /// SecondCount is the once-only flag that OnDomainUnload exchanges, so clearing it lets
    /// shutdown run again on a later unload.
    /// </summary>
    internal static void ClearCounterB()
    {
        SecondCount = 0;
    }

    internal static void ClearFlag()
    {
        IsReady = false;
    }

    /// <summary>
    /// The four progress fields are reset one by one to NotStarted by this and the three methods
    /// that follow.
    /// </summary>
    internal static void ClearProgressA()
    {
        FirstProgress = CrtImplementationDetails.Progress.NotStarted;
    }

    internal static void ClearProgressB()
    {
        SecondProgress = CrtImplementationDetails.Progress.NotStarted;
    }

    internal static void ClearProgressC()
    {
        ThirdProgress = CrtImplementationDetails.Progress.NotStarted;
    }

    internal static void ClearProgressD()
    {
        FourthProgress = CrtImplementationDetails.Progress.NotStarted;
    }

    [SecuritySafeCritical]
    internal static unsafe void FailInitialization(ModuleState* state)
    {
        SetHandleTarget((GcHandleRef*)state, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomain();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(ModuleState* state)
    {
        SetHandleTarget((GcHandleRef*)state, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(new EventHandler(OnDomainUnload));
    }

    [SecurityCritical]
    internal static void RunShutdown()
    {
        ReleaseDomainResources();
    }

    [SecurityCritical]
    internal static unsafe int ProcessExit(void* state)
    {
        // Exit handlers run before the native side is torn down, so they can still use native
        // state.
        RunExitHandlers();
        // This flag is cleared only after the exit handlers have run, so they still run with it
        // set.
        perProcessInitialized = false;
        // Native uninitialization runs only if native startup happened, and its state is reset so
        // it cannot run twice.
        if (nativeStarted)
        {
            UninitializeNative();
            nativeStartupState = __scrt_native_startup_state.uninitialized;
            nativeStarted = false;
        }
        // Cleared whether or not native startup ran, so every exit path ends with the native flag
        // false.
        nativeInitialized = false;
        return 0;
    }

    [PrePrepareMethod]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnDomainUnload(object sender, EventArgs e)
    {
        // The exchange lets shutdown run once per domain even if unload fires more than once;
        // nothing happens if the module was never entered.
        if (FirstCount != 0 && Interlocked.Exchange(ref SecondCount, 1) == 0)
        {
            // Only the domain that takes the count to zero finalizes the module.
            bool lastDomain = Interlocked.Decrement(ref domainCount) == 0;
            // Runs for every domain that gets this far, before the last one finalizes. Example
            // with two domains: the count goes from 2 to 1 with no finalize, then from 1 to 0 and
            // FinalizeModule runs.
            RunShutdown();
            if (lastDomain)
            {
                FinalizeModule();
            }
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void ReportNestedFailure(ModuleState* state, Exception primary)
    {
        try
        {
            // Balances the domain count taken during loading, then finalizes if this was the last
            // domain.
            bool lastDomain = Interlocked.Decrement(ref domainCount) == 0;
            RunShutdown();
            if (lastDomain)
            {
                FinalizeModule();
            }
        }
        catch (Exception nested)
        {
            ThrowNestedException(primary, nested);
        }
        catch
        {
            ThrowNestedException(primary, null);
        }
    }

    [SecurityCritical]
    internal static unsafe ModuleState* InitializeHandle(ModuleState* state)
    {
        AllocGcHandle((GcHandleRef*)state);
        return state;
    }

    [SecurityCritical]
    internal static unsafe void DisposeHandle(ModuleState* state)
    {
        FreeGcHandle((GcHandleRef*)state);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void LoadModuleOrFail(ModuleState* state)
    {
        // Records whether the domain count was taken, so cleanup after a failure only undoes an
        // increment that actually happened.
        bool counted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The handle target holds the message for the stage now running; a failure reports it
            // through GetHandleTarget.
            SetHandleTarget((GcHandleRef*)state, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment sits in a finally block of a constrained region so a thread abort
            // cannot split it from setting the flag.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref domainCount);
                counted = true;
            }
            // Domain initialization runs before unload registration, so if it throws,
            // OnDomainUnload is never registered and cleanup comes only from ReportNestedFailure.
            FailInitialization(state);
            RegisterUnloadEvents(state);
        }
        catch (Exception ex)
        {
            // A failure before the increment leaves no count to undo, so only the load failure is
            // thrown.
            if (counted)
            {
                // ReportNestedFailure can throw a nested exception itself, and in that case the
                // ThrowLoadFailure call below is not reached.
                ReportNestedFailure(state, ex);
            }
            // Rethrows as a load failure carrying the last stage message and the original
            // exception.
            ThrowLoadFailure(GetHandleTarget((GcHandleRef*)state), ex);
        }
        catch
        {
            if (counted)
            {
                ReportNestedFailure(state, null);
            }
            ThrowLoadFailure(GetHandleTarget((GcHandleRef*)state), null);
        }
    }

    [SecuritySafeCritical]
    internal static unsafe string GetHandleTarget(GcHandleRef* handleRef)
    {
        // The handle is stored in native memory as a 32-bit value and rebuilt into a GCHandle
        // here.
        IntPtr value = new IntPtr(*(int*)handleRef);
        GCHandle gcHandle = (GCHandle)value;
        return (string)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe GcHandleRef* SetHandleTarget(GcHandleRef* handleRef, string message)
    {
        IntPtr value = new IntPtr(*(int*)handleRef);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Target = message;
        return handleRef;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(GcHandleRef* handleRef)
    {
        IntPtr value = new IntPtr(*(int*)handleRef);
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *(int*)handleRef = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe GcHandleRef* AllocGcHandle(GcHandleRef* handleRef)
    {
        // Allocates an empty normal handle whose target is filled in later by SetHandleTarget.
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(int*)handleRef = (int)value.ToPointer();
        return handleRef;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ValueType GetStoredValue()
    {
        if (storedHandle != null)
        {
            IntPtr value = new IntPtr(storedHandle);
            return (ValueType)GCHandle.FromIntPtr(value);
        }
        return null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void StoreValue(object value)
    {
        storedHandle = null;
        SetStoredHandle(value);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasLockObject()
    {
        int result;
        if (GetLockObject() == null)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return (byte)result != 0;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLockCount()
    {
        // The first entry creates the lock object and resets the count; later entries only
        // increment it.
        if (!HasLockObject())
        {
            StoreValue(new object());
            lockCount = 0;
        }
        lockCount = lockCount + 1;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitLockCount()
    {
        lockCount = lockCount - 1;
        // The lock object is released when the last scope exits.
        if (lockCount == 0)
        {
            ReleaseLockObject();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterMonitor()
    {
        Monitor.Enter(GetLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitMonitor()
    {
        Monitor.Exit(GetLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterMonitor()
    {
        bool result = false;
        if (HasLockObject())
        {
            EnterMonitor();
            result = true;
        }
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitMonitor()
    {
        bool result = false;
        if (HasLockObject())
        {
            ExitMonitor();
            result = true;
        }
        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool BeginLockScope()
    {
        EnterLockCount();
        return HasLockObject();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EndLockScope()
    {
        ExitLockCount();
    }

    [SecurityCritical]
    internal static unsafe int RegisterAtExitHandler(delegate*<void> handler, uint* capacity, delegate*<void>** end, delegate*<void>** begin)
    {
        bool entered = true;
        delegate*<void> registered = null;
        // A null handler is rejected with -1 before the lock is taken.
        if (handler == null)
        {
            return -1;
        }
        if (TryEnterMonitor() == entered)
        {
            try
            {
                try
                {
                    // Begin and end are stored encoded and must be decoded before use, then
                    // encoded again when written back.
                    delegate*<void>* first = (delegate*<void>*)DecodePointer((void*)*(int*)begin);
                    delegate*<void>* last = (delegate*<void>*)DecodePointer((void*)*(int*)end);
                    // Example: capacity 32 with 32 handlers stored (128 bytes) gives 31 < 32, so
                    // the table grows; with 31 stored it does not.
                    int usedBytes = (int)((nint)last - (nint)first);
                    // Grows the table when the used slots, at 4 bytes each, reach capacity minus
                    // one.
                    if ((uint)(*(int*)capacity - 1) < (uint)usedBytes >> 2)
                    {
                        try
                        {
                            uint currentBytes = (uint)(*(int*)capacity * 4);
                            uint extraBytes;
                            // Grows by the current byte size capped at 2048 bytes, so capacity
                            // doubles up to 512 extra slots per step. Example: 32 slots, 128
                            // bytes, become 256 bytes and 64 slots.
                            if (currentBytes < 2048u)
                            {
                                extraBytes = currentBytes;
                            }
                            else
                            {
                                extraBytes = 2048u;
                            }
                            // ReAllocHGlobal may move the block, so last is rebuilt from the new
                            // base plus the used byte count.
                            IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr((void*)first), new IntPtr((int)(currentBytes + extraBytes)));
                            last = (delegate*<void>*)((nint)grown.ToPointer() + usedBytes);
                            first = (delegate*<void>*)grown.ToPointer();
                            // The slot count grows by the same capped amount as the bytes: it
                            // doubles, but adds at most 512 slots in one step.
                            uint currentCount = *capacity;
                            uint extraCount;
                            if (512u < currentCount)
                            {
                                extraCount = 512u;
                            }
                            else
                            {
                                extraCount = currentCount;
                            }
                            *(int*)capacity = (int)(currentCount + extraCount);
                        }
                        catch (OutOfMemoryException)
                        {
                            // The fallback asks for only four more slots (16 bytes); if this also
                            // throws, the outer handler catches it and the method returns -1.
                            IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr((void*)first), new IntPtr(*(int*)capacity * 4 + 16));
                            // Keeps last at the same offset from the new base as it had from the
                            // old one.
                            last = (delegate*<void>*)((nint)grown.ToPointer() - (nint)first + (nint)last);
                            first = (delegate*<void>*)grown.ToPointer();
                            *(int*)capacity = *(int*)capacity + 4;
                        }
                    }
                    *(int*)last = (int)handler;
                    // Moves the end past the newly written 4-byte slot.
                    last = (delegate*<void>*)((nint)last + 4);
                    // Recording the handler marks success; the encoded begin and end are written
                    // back only after this point.
                    registered = handler;
                    *(int*)begin = (int)EncodePointer((void*)first);
                    *(int*)end = (int)EncodePointer((void*)last);
                }
                catch (OutOfMemoryException)
                {
                }
            }
            finally
            {
                // The monitor is released in a finally block, whether or not growth succeeded.
                TryExitMonitor();
            }
            // registered stays null when an OutOfMemoryException was swallowed above, so that case
            // falls through to -1.
            if (registered != null)
            {
                return 0;
            }
        }
        return -1;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int InitStackTableOne()
    {
        bool entered = true;
        int result = 0;
        if (BeginLockScope() == entered)
        {
            // The table starts with 128 bytes, room for 32 4-byte entries, matching the capacity
            // set below.
            IntPtr table = Marshal.AllocHGlobal(128);
            stackTableOne = (delegate*<void>*)EncodePointer(table.ToPointer());
            stackTableOneTop = stackTableOne;
            stackTableOneCapacity = 32u;
            result = 1;
        }
        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int InitStackTableTwo()
    {
        bool entered = true;
        if (BeginLockScope() == entered)
        {
            IntPtr table = Marshal.AllocHGlobal(128);
            stackTableTwo = (delegate*<void>*)EncodePointer(table.ToPointer());
            stackTableTwoTop = stackTableTwo;
            stackTableTwoCapacity = 32u;
        }
        // Returns 1 even if the lock scope was not entered.
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetCurrentModuleHandle()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> token)
    {
        ModuleHandle module = GetCurrentModuleHandle();
        // The token is treated as a method metadata token of this module and resolved to a
        // callable entry point.
        RuntimeMethodHandle methodHandle = module.ResolveMethodHandle((int)token);
        // GetFunctionPointer returns the entry point of the resolved method, which is then
        // returned as a native function pointer.
        IntPtr functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}

/// <summary>
/// The 8-byte size is fixed here, and copy and destroy are forwarded to the Module1 helpers with
/// both pointers passed on untyped.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PointerPair
{
    [SpecialName]
    public static unsafe void CopyFrom(PointerPair* target, PointerPair* source)
    {
        Module1.CopyPointerPair((void*)target, (void*)source);
    }

    [SpecialName]
    public static unsafe void Destroy(PointerPair* pair)
    {
        Module1.DestroyPointerPair((void*)pair);
    }
}

/// <summary>
/// CopyFrom has an empty body, so copying a token leaves the target unchanged.
/// </summary>
[NativeCppClass]
internal struct NativeToken
{
    [SpecialName]
    public static unsafe void CopyFrom(NativeToken* target, NativeToken* source)
    {
    }
}

/// <summary>
/// Assign passes neither pointer on; it only calls Module1.AssignNativeLock.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct NativeLock
{
    [SpecialName]
    public static unsafe void Assign(NativeLock* target, NativeLock* source)
    {
        Module1.AssignNativeLock();
    }
}
