/*
 * Manages contiguous buffers of fixed-size elements, each container being three 32-bit address
 * words: begin at offset 0, end at offset 4 and capacity end at offset 8. The element sizes are
 * 12-byte Vector3, 16-byte Vector3f, 12-byte float blocks, 40-byte records and 16-byte NodeRange
 * entries. Init methods clear or fill those words, allocation routes a byte size to AllocatePage
 * or AllocateAlignedBlock, and growth adds half the current capacity up to a per-type maximum
 * count. Cursor structs share the same three-word shape: a committed start, a write position that
 * Append methods advance by the element size, and an allocator pointer. WriteNodeVector reserves
 * writer space, then writes a header, every node and a closing marker.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe void ReleaseVector3List(Vector3List* self)
    {
    }

    /// <summary>
    /// Zeroes begin, end and capacity end so the list reads as empty, and returns the same pointer
    /// so the call can be chained.
    /// </summary>
    internal static unsafe Vector3List* ResetVector3List(Vector3List* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe void DestroyVector3ContainerRange(Vector3Container* self, Vector3* first, Vector3* last)
    {
    }

    /// <summary>
    /// Clears all three words before any check, so a zero count returns false and leaves an empty
    /// container. On success begin and end both point at the new block and capacity end sits count
    /// * 12 bytes past it. For count 4 that is items + 48, with no element constructed yet.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool InitVector3ListWithCount(Vector3Container* self, uint count)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        // Zero is answered before the size limit and before any allocation, so no block is
        // requested for an empty list.
        if (count == 0)
            return false;
        if (count > 357913941)
            av();

        // Each address is stored as a 32-bit value, matching the 4-byte word layout that the
        // Distance and Count helpers read back.
        var items = AllocateVector3s((Vector3Buffer*)self, count);
        *(int*)self = unchecked((int)items);
        *(int*)((byte*)self + 4) = unchecked((int)items);
        *(int*)((byte*)self + 8) = unchecked((int)count * 12 + (int)items);
        return true;
    }

    internal static unsafe void ReleaseFloatBlockPair(Vector3Container* self, Vector3* first, Vector3* last)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasVector3Items(Vector3Container* self)
    {
        // Returns true while the end word differs from the capacity-end word. A buffer whose end
        // has reached capacity end therefore gives false even when it holds elements.
        return *(int*)((byte*)self + 8) != *(int*)((byte*)self + 4);
    }

    internal static unsafe uint CountVector3Items(Vector3Container* self)
    {
        // Divides the byte span from begin (offset 0) to capacity end (offset 8) by the 12-byte
        // element size. It counts allocated slots, so a 48-byte block yields 4 however many slots
        // are filled.
        return (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 12);
    }

    /// <summary>
    /// 357913941 is 2^32 / 12 rounded down, the largest count whose byte size still fits in 32
    /// bits.
    /// </summary>
    internal static unsafe uint Vector3ListMaxCapacity(Vector3Container* self) => 357913941u;

    /// <summary>
    /// Follows the same setup as InitVector3ListWithCount, but for 40-byte records. The words are
    /// cleared first and a zero count returns false. Capacity end lands count * 40 bytes after the
    /// block, so 3 records give items + 120.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool InitRecord40BufferWithCount(FloatBlock12* self, uint count)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        if (count == 0)
            return false;
        // 107374182 is 2^32 / 40 rounded down, so count * 40 cannot wrap for any count that passes
        // this test.
        if (count > 107374182)
            ay();

        var items = a((Record40Buffer*)self, count);
        *(int*)self = unchecked((int)items);
        *(int*)((byte*)self + 4) = unchecked((int)items);
        *(int*)((byte*)self + 8) = unchecked((int)count * 40 + (int)items);
        return true;
    }

    /// <summary>
    /// Mirrors InitRecord40BufferWithCount for the second record buffer type, with ax() on the
    /// oversize path. It uses the same 40-byte stride and the same 107374182 limit.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool InitRecord40BufferAltWithCount(FloatBlock12Pair* self, uint count)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        if (count == 0)
            return false;
        if (count > 107374182)
            ax();

        var items = a((Record40Buffer2*)self, count);
        *(int*)self = unchecked((int)items);
        *(int*)((byte*)self + 4) = unchecked((int)items);
        *(int*)((byte*)self + 8) = unchecked((int)count * 40 + (int)items);
        return true;
    }

    internal static unsafe Vector4Buffer* AllocatorAsVector4Buffer(Vector3Allocator* self) => (Vector4Buffer*)self;

    internal static unsafe Vector4Buffer* AllocatorAsVector4Buffer2(Vector3Allocator* self) => (Vector4Buffer*)self;

    /// <summary>
    /// 268435455 is 2^28 - 1, so count * 16 is at most 4294967280 and fits in 32 bits.
    /// </summary>
    internal static unsafe uint Vector4BufferMaxCount(Vector4Buffer* self) => 268435455u;

    /// <summary>
    /// The capacity-end word sits at offset 8, after begin and end. This accessor returns its
    /// address so callers can rewrite it in place.
    /// </summary>
    internal static unsafe Vector3f** Vector4ListCapacitySlot(Vector4List* self) => (Vector3f**)((byte*)self + 8);

    internal static unsafe Vector3f** Vector4ListCapacitySlot2(Vector4List* self) => (Vector3f**)((byte*)self + 8);

    /// <summary>
    /// The header starts at offset 0 of the list, so this reinterpretation leaves the address
    /// unchanged.
    /// </summary>
    internal static unsafe Vector3Header* Vector4ListHeader(Vector4List* self) => (Vector3Header*)self;

    internal static unsafe Vector3Header* Vector4ListHeader2(Vector4List* self) => (Vector3Header*)self;

    internal static unsafe void CopyVector4RangeNoResult(Vector4Container* self, Vector3f* first, Vector3f* last, Vector3f* dest)
    {
        b(first, last, dest, (Vector4Buffer*)self);
    }

    /// <summary>
    /// Turns a count of 16-byte elements into a byte size and routes it. Sizes of 4096 bytes or
    /// more go to AllocateAlignedBlock, smaller non-zero sizes go to AllocatePage, and zero returns
    /// null. For example, 255 elements (4080 bytes) use AllocatePage while 256 elements (4096
    /// bytes) use AllocateAlignedBlock.
    /// </summary>
    internal static unsafe Vector3f* AllocateVector4s(Vector4Buffer* self, uint count)
    {
        var size = count * 16u;
        void* block;
        // The count test runs before the size tests because count * 16 wraps in unsigned
        // arithmetic. For instance 268435456 * 16 is 0 modulo 2^32 and would otherwise reach the
        // null branch. Oversized counts instead request uint.MaxValue bytes.
        if (268435455u < count)
            block = AllocateAlignedBlock(uint.MaxValue);
        else if (size >= 4096u)
            block = AllocateAlignedBlock(size);
        else if (size != 0u)
            block = AllocatePage(size);
        else
            block = null;
        return (Vector3f*)block;
    }

    /// <summary>
    /// Reinterprets the holder as a buffer at the same address; no data moves.
    /// </summary>
    internal static unsafe Vector3Buffer* Vector3HolderAsBuffer(Vector3Holder* self) => (Vector3Buffer*)self;

    internal static unsafe Vector3Buffer* Vector3HolderAsBuffer2(Vector3Holder* self) => (Vector3Buffer*)self;

    internal static unsafe uint Vector3BufferMaxCount(Vector3Buffer* self) => 357913941u;

    internal static unsafe Vector3** Vector3ListCapacitySlot(Vector3List* self) => (Vector3**)((byte*)self + 8);

    internal static unsafe Vector3** Vector3ListCapacitySlot2(Vector3List* self) => (Vector3**)((byte*)self + 8);

    internal static unsafe Vector3Store* Vector3ListStore(Vector3List* self) => (Vector3Store*)self;

    internal static unsafe Vector3Store* Vector3ListStore2(Vector3List* self) => (Vector3Store*)self;

    internal static unsafe void CopyVector3RangeNoResult(Vector3Container* self, Vector3* first, Vector3* last, Vector3* dest)
    {
        b(first, last, dest, (Vector3Buffer*)self);
    }

    /// <summary>
    /// Applies the same routing as AllocateVector4s to 12-byte elements. 300 elements are 3600
    /// bytes and go to AllocatePage, while 342 elements are 4104 bytes and go to
    /// AllocateAlignedBlock.
    /// </summary>
    internal static unsafe Vector3* AllocateVector3s(Vector3Buffer* self, uint count)
    {
        var size = count * 12u;
        void* block;
        // Comparing the count with 357913941 before using size matters because count * 12 wraps
        // for larger counts and could land in the small-size branches.
        if (357913941u < count)
            block = AllocateAlignedBlock(uint.MaxValue);
        else if (size >= 4096u)
            block = AllocateAlignedBlock(size);
        else if (size != 0u)
            block = AllocatePage(size);
        else
            block = null;
        return (Vector3*)block;
    }

    internal static unsafe Vector3Header* Vector3AllocatorHeader(Vector3Allocator* self) => (Vector3Header*)self;

    internal static unsafe Vector3Header* Vector3AllocatorHeader2(Vector3Allocator* self) => (Vector3Header*)self;

    /// <summary>
    /// The tag argument is not read; the body makes the same call to b as CopyVector4RangeNoResult.
    /// </summary>
    internal static unsafe void CopyVector4RangeTagged(Vector4Container* self, Vector3f* first, Vector3f* last, Vector3f* dest, AllocatorTag tag)
    {
        b(first, last, dest, (Vector4Buffer*)self);
    }

    internal static unsafe Vector3Store* Vector3HolderStore(Vector3Holder* self) => (Vector3Store*)self;

    internal static unsafe Vector3Store* Vector3HolderStore2(Vector3Holder* self) => (Vector3Store*)self;

    internal static unsafe void CopyVector3RangeTagged(Vector3Container* self, Vector3* first, Vector3* last, Vector3* dest, AllocatorTag tag)
    {
        b(first, last, dest, (Vector3Buffer*)self);
    }

    /// <summary>
    /// Copies the floats at offsets 0, 4 and 8 one by one and returns the destination, so the
    /// result can feed another assignment.
    /// </summary>
    internal static unsafe Vector3* AssignVector3(Vector3* self, Vector3* other)
    {
        *(float*)self = *(float*)other;
        *(float*)((byte*)self + 4) = *(float*)((byte*)other + 4);
        *(float*)((byte*)self + 8) = *(float*)((byte*)other + 8);
        return self;
    }

    internal static unsafe sbyte* TextSelf(sbyte* self) => self;

    /// <summary>
    /// Elements here are single bytes, so the 32-bit address difference is already the element
    /// count and no division follows.
    /// </summary>
    internal static unsafe int TextSlotDistance(sbyte** first, sbyte** last, Comparer comparer) => *(int*)last - *(int*)first;

    /// <summary>
    /// Steps from first to last in 12-byte increments, calling b on each block. last must be
    /// reachable from first by whole 12-byte steps, since the loop stops only on exact equality.
    /// </summary>
    internal static unsafe void DestroyFloatBlockRange(FloatBlock12* first, FloatBlock12* last, FloatBlockAllocator* allocator, AllocatorTag tag)
    {
        while (first != last)
        {
            b(first);
            first = (FloatBlock12*)((byte*)first + 12);
        }
    }

    internal static unsafe void DestroyFloatBlockPairRange(FloatBlock12Pair* first, FloatBlock12Pair* last, FloatBlockAllocator2* allocator, AllocatorTag tag)
    {
        while (first != last)
        {
            b(first);
            first = (FloatBlock12Pair*)((byte*)first + 12);
        }
    }

    internal static unsafe FloatBlock12* FloatBlockSelf(FloatBlock12* self) => self;

    /// <summary>
    /// Reads both slots as 32-bit addresses and divides the byte gap by 12; addresses 1000 and 1036
    /// give 3.
    /// </summary>
    internal static unsafe int FloatBlockDistance(FloatBlock12** first, FloatBlock12** last, Comparer comparer) => (*(int*)last - *(int*)first) / 12;

    internal static unsafe FloatBlock12* FloatBlockOffset(FloatBlock12* self, int offset) => self;

    /// <summary>
    /// Stores the address as a 32-bit value, the width of every pointer word in these layouts.
    /// </summary>
    internal static unsafe void SetFloatBlockPointer(FloatBlock12** slot, FloatBlock12* value)
    {
        *(int*)slot = unchecked((int)value);
    }

    internal static unsafe FloatBlock12Pair* FloatBlockPairSelf(FloatBlock12Pair* self) => self;

    internal static unsafe int FloatBlockPairDistance(FloatBlock12Pair** first, FloatBlock12Pair** last, Comparer comparer) => (*(int*)last - *(int*)first) / 12;

    internal static unsafe FloatBlock12Pair* FloatBlockPairOffset(FloatBlock12Pair* self, int offset) => self;

    internal static unsafe void SetFloatBlockPairPointer(FloatBlock12Pair** slot, FloatBlock12Pair* value)
    {
        *(int*)slot = unchecked((int)value);
    }

    internal static unsafe sbyte* TextOffset(sbyte* self, int offset) => self;

    internal static unsafe ConverterTag* ConverterForRange(ConverterTag* self, sbyte** first, sbyte** last) => self;

    /// <summary>
    /// Treats the range as bytes. length is last - first, MoveMemory copies that many bytes to
    /// dest, and the result is dest + length, one past the last byte written. The block, converter
    /// and policy arguments are not read.
    /// </summary>
    internal static unsafe sbyte* MoveTextRange(sbyte* first, sbyte* last, sbyte* dest, BlockNine* block, ConverterTag converter, CopyPolicy policy)
    {
        var length = (uint)(int)(last - first);
        MoveMemory(dest, first, length);
        return dest + length;
    }

    internal static unsafe void SetTextPointer(sbyte** slot, sbyte* value)
    {
        *(int*)slot = unchecked((int)value);
    }

    internal static unsafe Record40* Record40Self(Record40* self) => self;

    /// <summary>
    /// Divides the byte gap by the 40-byte record size; addresses 2000 and 2120 give 3.
    /// </summary>
    internal static unsafe int Record40Distance(Record40** first, Record40** last, Comparer comparer) => (*(int*)last - *(int*)first) / 40;

    internal static unsafe Record40* Record40Offset(Record40* self, int offset) => self;

    internal static unsafe void SetRecord40Pointer(Record40** slot, Record40* value)
    {
        *(int*)slot = unchecked((int)value);
    }

    internal static unsafe Record40Alt* Record40AltSelf(Record40Alt* self) => self;

    internal static unsafe int Record40AltDistance(Record40Alt** first, Record40Alt** last, Comparer comparer) => (*(int*)last - *(int*)first) / 40;

    internal static unsafe Record40Alt* Record40AltOffset(Record40Alt* self, int offset) => self;

    internal static unsafe void SetRecord40AltPointer(Record40Alt** slot, Record40Alt* value)
    {
        *(int*)slot = unchecked((int)value);
    }

    internal static unsafe Vector3f* Vector3fSelf(Vector3f* self) => self;

    internal static unsafe Vector3f* Vector3fSelf2(Vector3f* self) => self;

    /// <summary>
    /// Builds a 16-byte element in place by copying all four floats from source through
    /// AssignVector3f. The buffer argument is not used.
    /// </summary>
    internal static unsafe void ConstructVector3f(Vector4Buffer* self, Vector3f* dest, Vector3f* source)
    {
        AssignVector3f(dest, source);
    }

    /// <summary>
    /// Starts the list with all three words zero; the allocator argument is not stored anywhere.
    /// </summary>
    internal static unsafe Vector4List* InitVector4List(Vector4List* self, Vector4Buffer* allocator)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe Vector3f* CopyVector4Range(Vector4Container* self, Vector3f* first, Vector3f* last, Vector3f* dest)
    {
        return b(first, last, dest, (Vector4Buffer*)self);
    }

    internal static unsafe Vector3* Vector3Self(Vector3* self) => self;

    internal static unsafe Vector3* Vector3Self2(Vector3* self) => self;

    /// <summary>
    /// Copies three floats directly, because a Vector3 has no fourth float at offset 12 as the
    /// Vector3f copies do.
    /// </summary>
    internal static unsafe void ConstructVector3(Vector3Buffer* self, Vector3* dest, Vector3* source)
    {
        *(float*)dest = *(float*)source;
        *(float*)((byte*)dest + 4) = *(float*)((byte*)source + 4);
        *(float*)((byte*)dest + 8) = *(float*)((byte*)source + 8);
    }

    internal static unsafe Vector3List* InitVector3List(Vector3List* self, Vector3Buffer* allocator)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe Vector3* CopyVector3Range(Vector3Container* self, Vector3* first, Vector3* last, Vector3* dest)
    {
        return b(first, last, dest, (Vector3Buffer*)self);
    }

    internal static unsafe Record40Allocator* InitRecord40Allocator(Record40Allocator* self, Record40Buffer* buffer)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe Record40* CopyRecord40Range(FloatBlock12* self, Record40* first, Record40* last, Record40* dest)
    {
        return b(first, last, dest, (Record40Buffer*)self);
    }

    internal static unsafe Record40Allocator2* InitRecord40Allocator2(Record40Allocator2* self, Record40Buffer2* buffer)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe Record40Alt* CopyRecord40AltRange(FloatBlock12Pair* self, Record40Alt* first, Record40Alt* last, Record40Alt* dest)
    {
        return b(first, last, dest, (Record40Buffer2*)self);
    }

    internal static unsafe Vector3Allocator* InitVector3Allocator(Vector3Allocator* self, AllocatorTag2 tag)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe void DestroyVector3fRange(Vector3f* first, Vector3f* last, Vector4Buffer* allocator)
    {
    }

    internal static unsafe Vector3Holder* InitVector3Holder(Vector3Holder* self, AllocatorTag2 tag)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe void DestroyVector3Range(Vector3* first, Vector3* last, Vector3Buffer* allocator)
    {
    }

    /// <summary>
    /// Subtraction binds tighter than the shift, so this is (last - first) &gt;&gt; 4, the byte gap
    /// over 16; addresses 1000 and 1064 give 4.
    /// </summary>
    internal static unsafe int Vector3fDistance(Vector3f** first, Vector3f** last) => *(int*)last - *(int*)first >> 4;

    internal static unsafe int Vector3Distance(Vector3** first, Vector3** last) => (*(int*)last - *(int*)first) / 12;

    internal static unsafe Vector3f* AssignVector3f(Vector3f* self, Vector3f* other)
    {
        *(float*)self = *(float*)other;
        *(float*)((byte*)self + 4) = *(float*)((byte*)other + 4);
        *(float*)((byte*)self + 8) = *(float*)((byte*)other + 8);
        *(float*)((byte*)self + 12) = *(float*)((byte*)other + 12);
        return self;
    }

    /// <summary>
    /// Copies the write position at offset 4 into the start word at offset 0 and returns it. After
    /// this call the span between the two words is empty.
    /// </summary>
    internal static unsafe Record40Alt* CommitRecord40Cursor(Record40Cursor* self)
    {
        var current = *(int*)((byte*)self + 4);
        *(int*)self = current;
        return (Record40Alt*)current;
    }

    /// <summary>
    /// Sets both the start and the write position to first and keeps the allocator pointer at
    /// offset 8, so the cursor begins with an empty span.
    /// </summary>
    internal static unsafe Record40Cursor* InitRecord40Cursor(Record40Cursor* self, Record40Alt* first, Record40Buffer2* allocator)
    {
        *(int*)self = unchecked((int)first);
        *(int*)((byte*)self + 4) = unchecked((int)first);
        *(int*)((byte*)self + 8) = unchecked((int)allocator);
        return self;
    }

    internal static unsafe Record40* CommitRecord40Cursor2(Record40Cursor2* self)
    {
        var current = *(int*)((byte*)self + 4);
        *(int*)self = current;
        return (Record40*)current;
    }

    internal static unsafe Record40Cursor2* InitRecord40Cursor2(Record40Cursor2* self, Record40* first, Record40Buffer* allocator)
    {
        *(int*)self = unchecked((int)first);
        *(int*)((byte*)self + 4) = unchecked((int)first);
        *(int*)((byte*)self + 8) = unchecked((int)allocator);
        return self;
    }

    /// <summary>
    /// Makes the write position the new start. DestroyFloatBlockCursor walks only from the start to
    /// the write position, so blocks appended before this call fall outside that walk.
    /// </summary>
    internal static unsafe FloatBlock12Pair* CommitFloatBlockCursor(FloatBlockCursor* self)
    {
        var current = *(int*)((byte*)self + 4);
        *(int*)self = current;
        return (FloatBlock12Pair*)current;
    }

    /// <summary>
    /// Calls b on every 12-byte block between the start word and the write position, that is, the
    /// blocks appended since the cursor was initialised or last committed.
    /// </summary>
    internal static unsafe void DestroyFloatBlockCursor(FloatBlockCursor* self)
    {
        var end = (FloatBlock12Pair*)*(int*)((byte*)self + 4);
        for (var begin = (FloatBlock12Pair*)*(int*)self; begin != end; begin = (FloatBlock12Pair*)((byte*)begin + 12))
            b(begin);
    }

    internal static unsafe FloatBlockCursor* InitFloatBlockCursor(FloatBlockCursor* self, FloatBlock12Pair* first, FloatBlockAllocator2* allocator)
    {
        *(int*)self = unchecked((int)first);
        *(int*)((byte*)self + 4) = unchecked((int)first);
        *(int*)((byte*)self + 8) = unchecked((int)allocator);
        return self;
    }

    internal static unsafe FloatBlock12* CommitFloatBlockCursor2(FloatBlockCursor2* self)
    {
        var current = *(int*)((byte*)self + 4);
        *(int*)self = current;
        return (FloatBlock12*)current;
    }

    internal static unsafe void DestroyFloatBlockCursor2(FloatBlockCursor2* self)
    {
        var end = (FloatBlock12*)*(int*)((byte*)self + 4);
        for (var begin = (FloatBlock12*)*(int*)self; begin != end; begin = (FloatBlock12*)((byte*)begin + 12))
            b(begin);
    }

    internal static unsafe FloatBlockCursor2* InitFloatBlockCursor2(FloatBlockCursor2* self, FloatBlock12* first, FloatBlockAllocator* allocator)
    {
        *(int*)self = unchecked((int)first);
        *(int*)((byte*)self + 4) = unchecked((int)first);
        *(int*)((byte*)self + 8) = unchecked((int)allocator);
        return self;
    }

    internal static unsafe Vector3Header* ResetVector3Header(Vector3Header* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// capacity is the slot count from begin to capacity end (byte gap &gt;&gt; 4), and the
    /// proposal is capacity plus half of it, rounded down. The result is the larger of the proposal
    /// and required. For capacity 8 the proposal is 12, so required 9 yields 12 and required 20
    /// yields 20.
    /// </summary>
    internal static unsafe uint GrowVector4Capacity(Vector4Container* self, uint required)
    {
        var capacity = (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 4);
        var half = capacity >> 1;
        // Writing the test as capacity > max - half avoids computing capacity + half, which could
        // overflow. When the proposal would pass 268435455, required is returned unchanged.
        if (capacity > 268435455u - half)
            return required;
        var grown = half + capacity;
        return grown >= required ? grown : required;
    }

    internal static unsafe Vector3f* MoveVector4Range(Vector4Container* self, Vector3f* first, Vector3f* last, Vector3f* dest)
    {
        return a(first, last, dest, (Vector4Buffer*)self);
    }

    internal static unsafe Vector4Buffer* Vector4BufferSelf(Vector4Buffer* self) => self;

    internal static unsafe Vector3Store* ResetVector3Store(Vector3Store* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Applies the same growth rule to 12-byte elements with 357913941 as the ceiling. Capacity 10
    /// gives a proposal of 15, so required 12 yields 15 and required 30 yields 30. A capacity
    /// within half of the ceiling returns required directly.
    /// </summary>
    internal static unsafe uint GrowVector3Capacity(Vector3Container* self, uint required)
    {
        var capacity = (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 12);
        var half = capacity >> 1;
        if (capacity > 357913941u - half)
            return required;
        var grown = half + capacity;
        return grown >= required ? grown : required;
    }

    internal static unsafe Vector3* MoveVector3Range(Vector3Container* self, Vector3* first, Vector3* last, Vector3* dest)
    {
        return a(first, last, dest, (Vector3Buffer*)self);
    }

    internal static unsafe Vector3Buffer* Vector3BufferSelf(Vector3Buffer* self) => self;

    internal static unsafe FloatBlock12* FloatBlockSelf2(FloatBlock12* self) => self;

    internal static unsafe FloatBlock12Pair* FloatBlockPairSelf2(FloatBlock12Pair* self) => self;

    internal static unsafe void DestroyFloatBlock(FloatBlockAllocator* self, FloatBlock12* item)
    {
        b(item);
    }

    internal static unsafe void DestroyFloatBlockPair(FloatBlockAllocator2* self, FloatBlock12Pair* item)
    {
        b(item);
    }

    /// <summary>
    /// Moves item into the slot at the write position, which zeroes item's words, then advances the
    /// position by 12 bytes. The caller must ensure that slot lies inside allocated space.
    /// </summary>
    internal static unsafe void AppendFloatBlock(FloatBlockCursor2* self, FloatBlock12* item)
    {
        MoveFloatBlock((FloatBlock12*)*(int*)((byte*)self + 4), item);
        *(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 12;
    }

    internal static unsafe void AppendFloatBlockPair(FloatBlockCursor* self, FloatBlock12Pair* item)
    {
        MoveFloatBlockPair((FloatBlock12Pair*)*(int*)((byte*)self + 4), item);
        *(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 12;
    }

    /// <summary>
    /// Performs the same byte copy and return as MoveTextRange; copying 5 bytes returns dest + 5.
    /// </summary>
    internal static unsafe sbyte* CopyText(sbyte* first, sbyte* last, sbyte* dest)
    {
        var length = (uint)(int)(last - first);
        MoveMemory(dest, first, length);
        return dest + length;
    }

    /// <summary>
    /// Constructs the record at the write position through a(dest, item), then moves the position
    /// on by the 40-byte record size.
    /// </summary>
    internal static unsafe void AppendRecord40(Record40Cursor2* self, Record40* item)
    {
        a((Record40*)*(int*)((byte*)self + 4), item);
        *(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 40;
    }

    internal static unsafe void AppendRecord40Alt(Record40Cursor* self, Record40Alt* item)
    {
        a((Record40Alt*)*(int*)((byte*)self + 4), item);
        *(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 40;
    }

    internal static unsafe Vector4Buffer* Vector4BufferSelf2(Vector4Buffer* self) => self;

    /// <summary>
    /// The source buffer is not read; the new allocator starts with all three words zero.
    /// </summary>
    internal static unsafe Vector3Allocator* InitVector3AllocatorFrom(Vector3Allocator* self, CopyTag tag, Vector4Buffer* source)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe Vector3Buffer* Vector3BufferSelf2(Vector3Buffer* self) => self;

    internal static unsafe Vector3Holder* InitVector3HolderFrom(Vector3Holder* self, CopyTag tag, Vector3Buffer* source)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe Record40Buffer* Record40BufferSelf(Record40Buffer* self) => self;

    internal static unsafe Record40Holder* InitRecord40Holder(Record40Holder* self, CopyTag tag, Record40Buffer* source)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe Record40Buffer2* Record40Buffer2Self(Record40Buffer2* self) => self;

    internal static unsafe Record40Store* InitRecord40Store(Record40Store* self, CopyTag tag, Record40Buffer2* source)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe void DestroyVector3fRangeWithPolicy(Vector3f* first, Vector3f* last, Vector4Buffer* allocator, CopyPolicy policy)
    {
    }

    internal static unsafe void DestroyVector3RangeWithPolicy(Vector3* first, Vector3* last, Vector3Buffer* allocator, CopyPolicy policy)
    {
    }

    internal static unsafe Vector3f* Vector3fSelf3(Vector3f* self) => self;

    internal static unsafe int Vector3fDistanceTagged(Vector3f** first, Vector3f** last, Comparer comparer) => *(int*)last - *(int*)first >> 4;

    internal static unsafe Vector3f* Vector3fOffset(Vector3f* self, int offset) => self;

    internal static unsafe void SetVector3fPointer(Vector3f** slot, Vector3f* value)
    {
        *(int*)slot = unchecked((int)value);
    }

    internal static unsafe Vector3* Vector3Self3(Vector3* self) => self;

    internal static unsafe int Vector3DistanceTagged(Vector3** first, Vector3** last, Comparer comparer) => (*(int*)last - *(int*)first) / 12;

    internal static unsafe Vector3* Vector3Offset(Vector3* self, int offset) => self;

    internal static unsafe void SetVector3Pointer(Vector3** slot, Vector3* value)
    {
        *(int*)slot = unchecked((int)value);
    }

    /// <summary>
    /// Runs b on the block, then passes its 12 bytes to CommitMemory only when bit 0 of flags is
    /// set. The same pointer is returned either way.
    /// </summary>
    internal static unsafe void* DisposeFloatBlock(FloatBlock12* self, uint flags)
    {
        b(self);
        if ((flags & 1u) != 0u)
            CommitMemory(self, 12u);
        return self;
    }

    internal static unsafe void* DisposeFloatBlockPair(FloatBlock12Pair* self, uint flags)
    {
        b(self);
        if ((flags & 1u) != 0u)
            CommitMemory(self, 12u);
        return self;
    }

    /// <summary>
    /// Like the other Commit methods, copies the write position into the start word and returns it
    /// as a Vector3 pointer.
    /// </summary>
    internal static unsafe Vector3* CommitVector3Cursor(Vector3Cursor* self)
    {
        var current = *(int*)((byte*)self + 4);
        *(int*)self = current;
        return (Vector3*)current;
    }

    internal static unsafe void DestroyVector3Cursor(Vector3Cursor* self)
    {
    }

    /// <summary>
    /// The cursor starts at first with an empty span, and the allocator pointer is kept at offset
    /// 8.
    /// </summary>
    internal static unsafe Vector3Cursor* InitVector3Cursor(Vector3Cursor* self, Vector3* first, Vector3Buffer* allocator)
    {
        *(int*)self = unchecked((int)first);
        *(int*)((byte*)self + 4) = unchecked((int)first);
        *(int*)((byte*)self + 8) = unchecked((int)allocator);
        return self;
    }

    internal static unsafe Vector3f* CommitVector4Cursor(Vector4Cursor* self)
    {
        var current = *(int*)((byte*)self + 4);
        *(int*)self = current;
        return (Vector3f*)current;
    }

    internal static unsafe void DestroyVector4Cursor(Vector4Cursor* self)
    {
    }

    internal static unsafe Vector4Cursor* InitVector4Cursor(Vector4Cursor* self, Vector3f* first, Vector4Buffer* allocator)
    {
        *(int*)self = unchecked((int)first);
        *(int*)((byte*)self + 4) = unchecked((int)first);
        *(int*)((byte*)self + 8) = unchecked((int)allocator);
        return self;
    }

    internal static unsafe Record40* Record40Self2(Record40* self) => self;

    internal static unsafe Record40Alt* Record40AltSelf2(Record40Alt* self) => self;

    internal static unsafe FloatBlock12* FloatBlockSelf3(FloatBlock12* self) => self;

    internal static unsafe void ConstructFloatBlock(FloatBlockAllocator* self, FloatBlock12* dest, FloatBlock12* source)
    {
        MoveFloatBlock(dest, source);
    }

    internal static unsafe FloatBlock12Pair* FloatBlockPairSelf3(FloatBlock12Pair* self) => self;

    internal static unsafe void ConstructFloatBlockPair(FloatBlockAllocator2* self, FloatBlock12Pair* dest, FloatBlock12Pair* source)
    {
        MoveFloatBlockPair(dest, source);
    }

    internal static unsafe Record40* Record40Self3(Record40* self) => self;

    internal static unsafe void ConstructRecord40(Record40Buffer* self, Record40* dest, Record40* source) => a(dest, source);

    internal static unsafe Record40Alt* Record40AltSelf3(Record40Alt* self) => self;

    internal static unsafe void ConstructRecord40Alt(Record40Buffer2* self, Record40Alt* dest, Record40Alt* source) => a(dest, source);

    internal static unsafe void AppendRecord40Copy(Record40Cursor2* self, Record40* item)
    {
        a((Record40*)*(int*)((byte*)self + 4), item);
        *(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 40;
    }

    internal static unsafe void AppendRecord40AltCopy(Record40Cursor* self, Record40Alt* item)
    {
        a((Record40Alt*)*(int*)((byte*)self + 4), item);
        *(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 40;
    }

    /// <summary>
    /// Copies the four floats into the slot at the write position, then advances the position by 16
    /// bytes.
    /// </summary>
    internal static unsafe void AppendVector3f(Vector4Cursor* self, Vector3f* item)
    {
        AssignVector3f((Vector3f*)*(int*)((byte*)self + 4), item);
        *(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 16;
    }

    /// <summary>
    /// Reads the write position once, copies three floats into that slot and stores position + 12.
    /// The 12-byte stride must match the one used by Vector3Distance and AllocateVector3s.
    /// </summary>
    internal static unsafe void AppendVector3(Vector3Cursor* self, Vector3* item)
    {
        var end = *(int*)((byte*)self + 4);
        var slot = (Vector3*)end;
        *(float*)slot = *(float*)item;
        *(float*)((byte*)slot + 4) = *(float*)((byte*)item + 4);
        *(float*)((byte*)slot + 8) = *(float*)((byte*)item + 8);
        *(int*)((byte*)self + 4) = end + 12;
    }

    /// <summary>
    /// Copies the three 32-bit words to self and then zeroes them in other, so afterwards only self
    /// holds them. Because the zeroing follows the copy, self and other must be different blocks or
    /// the words are lost.
    /// </summary>
    internal static unsafe FloatBlock12* MoveFloatBlock(FloatBlock12* self, FloatBlock12* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
        return self;
    }

    internal static unsafe FloatBlock12Pair* MoveFloatBlockPair(FloatBlock12Pair* self, FloatBlock12Pair* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
        return self;
    }

    /// <summary>
    /// Transfers the words the same way as MoveFloatBlock; policy is not read and nothing is
    /// returned.
    /// </summary>
    internal static unsafe void MoveFloatBlockWithPolicy(FloatBlock12* self, FloatBlock12* other, CopyPolicy policy)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
    }

    internal static unsafe void MoveFloatBlockPairWithPolicy(FloatBlock12Pair* self, FloatBlock12Pair* other, CopyPolicy policy)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
    }

    internal static unsafe void CopyRecord40Allocator(Record40Allocator* self, Record40Allocator* other)
    {
    }

    internal static unsafe void CopyRecord40Allocator2(Record40Allocator2* self, Record40Allocator2* other)
    {
    }

    internal static unsafe Vector3f* Vector3fSelf4(Vector3f* self) => self;

    internal static unsafe Vector3* Vector3Self4(Vector3* self) => self;

    internal static unsafe Record40* Record40Self4(Record40* self) => self;

    internal static unsafe void ConstructRecord40Copy(Record40Buffer* self, Record40* dest, Record40* source) => a(dest, source);

    internal static unsafe Record40Alt* Record40AltSelf4(Record40Alt* self) => self;

    internal static unsafe void ConstructRecord40AltCopy(Record40Buffer2* self, Record40Alt* dest, Record40Alt* source) => a(dest, source);

    internal static unsafe Vector3f* Vector3fSelf5(Vector3f* self) => self;

    internal static unsafe void ConstructVector3fCopy(Vector4Buffer* self, Vector3f* dest, Vector3f* source)
    {
        AssignVector3f(dest, source);
    }

    internal static unsafe Vector3* Vector3Self5(Vector3* self) => self;

    internal static unsafe void ConstructVector3Copy(Vector3Buffer* self, Vector3* dest, Vector3* source)
    {
        *(float*)dest = *(float*)source;
        *(float*)((byte*)dest + 4) = *(float*)((byte*)source + 4);
        *(float*)((byte*)dest + 8) = *(float*)((byte*)source + 8);
    }

    internal static unsafe void AppendVector3fCopy(Vector4Cursor* self, Vector3f* item)
    {
        MoveVector3f((Vector3f*)*(int*)((byte*)self + 4), item);
        *(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 16;
    }

    internal static unsafe void AppendVector3Copy(Vector3Cursor* self, Vector3* item)
    {
        var end = *(int*)((byte*)self + 4);
        var slot = (Vector3*)end;
        *(float*)slot = *(float*)item;
        *(float*)((byte*)slot + 4) = *(float*)((byte*)item + 4);
        *(float*)((byte*)slot + 8) = *(float*)((byte*)item + 8);
        *(int*)((byte*)self + 4) = end + 12;
    }

    internal static unsafe Record40Buffer* Record40BufferSelf2(Record40Buffer* self) => self;

    internal static unsafe Record40Buffer2* Record40Buffer2Self2(Record40Buffer2* self) => self;

    internal static unsafe Vector3f* Vector3fSelf6(Vector3f* self) => self;

    internal static unsafe void ConstructVector3fMove(Vector4Buffer* self, Vector3f* dest, Vector3f* source)
    {
        MoveVector3f(dest, source);
    }

    internal static unsafe Vector3* Vector3Self6(Vector3* self) => self;

    internal static unsafe void ConstructVector3Move(Vector3Buffer* self, Vector3* dest, Vector3* source)
    {
        *(float*)dest = *(float*)source;
        *(float*)((byte*)dest + 4) = *(float*)((byte*)source + 4);
        *(float*)((byte*)dest + 8) = *(float*)((byte*)source + 8);
    }

    /// <summary>
    /// Copies all four floats; unlike MoveFloatBlock, the source is left unchanged.
    /// </summary>
    internal static unsafe Vector3f* MoveVector3f(Vector3f* self, Vector3f* other)
    {
        *(float*)self = *(float*)other;
        *(float*)((byte*)self + 4) = *(float*)((byte*)other + 4);
        *(float*)((byte*)self + 8) = *(float*)((byte*)other + 8);
        *(float*)((byte*)self + 12) = *(float*)((byte*)other + 12);
        return self;
    }

    internal static unsafe uint NodeRangeSize(NodeRange* self) => c(self);

    /// <summary>
    /// The reported size is whatever SumNodeHashes returns, and WriteNodeVector uses the same value
    /// to size its reservation.
    /// </summary>
    internal static unsafe uint NodeVectorSize(NodeVector* self) => SumNodeHashes(self);

    /// <summary>
    /// Serialises the node vector in order: a marker, the value 1.1f, a 16-bit count, every node in
    /// order and the marker again. It returns false as soon as any node write fails, and true only
    /// after the closing marker is written.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WriteNodeVector(NodeVector* self, ByteBuffer* writer)
    {
        var extra = SumNodeHashes(self);
        // Reserves the writer's current length (its end word minus its begin word) plus the extra
        // amount, so the space for the writes below is requested up front.
        WriterReserve(writer, (uint)(*(int*)((byte*)writer + 4) - *(int*)writer) + extra);
        // The same integer marker is written here and again at the end, bracketing the payload.
        a(986316643, writer);
        a(1.1f, writer);
        // The count is (end - begin) >> 4 cast to short, so only its low 16 bits are written;
        // 40000 nodes would appear as -25536.
        a((short)(*(int*)((byte*)self + 4) - *(int*)self >> 4), writer);
        var index = 0;
        var begin = *(int*)self;
        // (end - begin) & -16 clears the low 4 bits of the byte gap. It is positive exactly when
        // at least one whole 16-byte node exists, so an empty vector skips the loop.
        if (0 < (*(int*)((byte*)self + 4) - begin & -16))
        {
            var offset = 0;
            do
            {
                // Each node is written from begin + offset. A failed write returns false at once,
                // and the writer is left without the closing marker.
                if (!a((NodeRange*)(offset + begin), writer))
                    return false;
                index = index + 1;
                offset = offset + 16;
                // begin is reloaded from the vector on every pass, and the loop bound is
                // recomputed from the current begin and end words.
                begin = *(int*)self;
            } while (index < *(int*)((byte*)self + 4) - begin >> 4);
        }

        a(986316643, writer);
        return true;
    }

    /// <summary>
    /// Returns the address of the byte at offset 12 of the vertex, read as a bool flag.
    /// </summary>
    internal static unsafe bool* VertexFlagSlot(Vertex* self) => (bool*)((byte*)self + 12);

    /// <summary>
    /// Computes begin + index * 16. index must stay below NodeVectorCount, since the result is not
    /// range checked.
    /// </summary>
    internal static unsafe NodeRange* NodeAt(NodeVector* self, uint index) => (NodeRange*)((int)(index * 16u) + *(int*)self);

    internal static unsafe uint NodeVectorCount(NodeVector* self) => (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 4);

    /// <summary>
    /// Returns at once when count fits the current capacity (capacity end minus begin, over 16).
    /// Otherwise a count above 268435455 first goes to au(), then abn(self, count) is called.
    /// </summary>
    internal static unsafe void ReserveNodes(NodeVector* self, uint count)
    {
        if (count <= (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 4))
            return;

        if (count > 268435455)
            au();

        abn(self, count);
    }

    internal static unsafe void AddNode(NodeVector* self, NodeRange* item) => PushNode(self, item);

    /// <summary>
    /// Compares the end word with capacity end. When they differ a free slot exists and a(self,
    /// item) is used; when they are equal, abs receives the current end along with the item.
    /// </summary>
    internal static unsafe void PushNode(NodeVector* self, NodeRange* item)
    {
        var end = (uint)*(int*)((byte*)self + 4);
        if (*(int*)((byte*)self + 8) != (int)end)
            a(self, item);
        else
            abs(self, end, item);
    }

    internal static unsafe NodeRange** NodeVectorSlotEnd(NodeVectorSlot* self) => (NodeRange**)((byte*)self + 4);

    internal static unsafe NodeRange** NodeVectorSlotEnd2(NodeVectorSlot* self) => (NodeRange**)((byte*)self + 4);

    internal static unsafe NodeRange** NodeVectorSlotBegin(NodeVectorSlot* self) => (NodeRange**)self;

    internal static unsafe NodeRange** NodeVectorSlotBegin2(NodeVectorSlot* self) => (NodeRange**)self;

    internal static unsafe NodeVectorView* NodeVectorSlotView(NodeVectorSlot* self) => (NodeVectorView*)self;

    internal static unsafe void ReleaseNodeVectorSlot(NodeVectorSlot* self)
    {
    }

    internal static unsafe void DestroyNodeRange(NodeVector* self, NodeRange* first, NodeRange* last)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasSpareNodeCapacity(NodeVector* self)
    {
        // Compares capacity end with end, the same way HasVector3Items does; true means at least
        // one free 16-byte slot remains.
        return *(int*)((byte*)self + 8) != *(int*)((byte*)self + 4);
    }

    internal static unsafe uint NodeCapacity(NodeVector* self) => (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 4);

    internal static unsafe uint NodeVectorMaxCount(NodeVector* self) => 268435455u;

    internal static unsafe NodeVectorView* NodeStorageView(NodeVectorStorage* self) => (NodeVectorView*)self;

    internal static unsafe uint NodeViewMaxCount(NodeVectorView* self) => 268435455u;

    internal static unsafe NodeRange** NodeVectorSlotCapacity(NodeVectorSlot* self) => (NodeRange**)((byte*)self + 8);

    internal static unsafe NodeVectorHandle* NodeVectorSlotHandle(NodeVectorSlot* self) => (NodeVectorHandle*)self;

    internal static unsafe NodeVectorHandle* NodeVectorSlotHandle2(NodeVectorSlot* self) => (NodeVectorHandle*)self;

    internal static unsafe NodeVectorView* NodeVectorSlotView2(NodeVectorSlot* self) => (NodeVectorView*)self;
}
