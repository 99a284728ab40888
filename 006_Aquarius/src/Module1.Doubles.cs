/*
 * Helpers for growable arrays of doubles, 8-byte float pairs, 24-byte pair entries, and 40-byte
 * and 48-byte labeled records. The vector types here are laid out as three 32-bit words at offsets
 * 0, 4 and 8, holding the begin, end and capacity-end addresses. Counts are pointer differences
 * divided by the element size, and indexing adds index times size to begin. Storage comes from a
 * size-tiered allocator, and the growth helpers propose one and a half times the current capacity,
 * bounded by a per-size maximum. Construction ranges hold begin, end and an allocator and advance
 * end as elements are built; move helpers take all three words and zero the source.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The body is empty, so calling it changes neither allocator; the B, C and D variants and the
    /// policy overloads further down have the same empty body.
    /// </summary>
    static internal unsafe void RelocateEmptyA(LabeledFloatListsAllocator* self, LabeledFloatListsAllocator* other)
    {
    }

    /// <summary>
    /// Zeroes begin, end and capacity end, so the storage is empty with no allocation and a later
    /// count reads (0 - 0) = 0. The tag is not read, and self is returned for chaining.
    /// </summary>
    static internal unsafe LabeledFloatListsStorage* InitTripleZeroA(LabeledFloatListsStorage* self, InitTag tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe void RelocateEmptyB(LabeledBlocksAllocator* self, LabeledBlocksAllocator* other)
    {
    }

    /// <summary>
    /// Same three-word zeroing as InitTripleZeroA, applied to the storage for 40-byte records.
    /// </summary>
    static internal unsafe LabeledBlocksStorage* InitTripleZeroB(LabeledBlocksStorage* self, InitTag tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe void RelocateEmptyC(DoubleAllocator* self, DoubleAllocator* other)
    {
    }

    /// <summary>
    /// Same three-word zeroing, applied to the double storage.
    /// </summary>
    static internal unsafe DoubleStorage* InitTripleZeroC(DoubleStorage* self, InitTag tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe void RelocateEmptyD(DoublePairEntryAllocator* self, DoublePairEntryAllocator* other)
    {
    }

    /// <summary>
    /// Same three-word zeroing, applied to the 24-byte pair entry storage.
    /// </summary>
    static internal unsafe DoublePairEntryStorage* InitTripleZeroD(DoublePairEntryStorage* self, InitTag tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Calls a(cursor, 0U) on each element from first up to but not including last, stepping 48
    /// bytes. For example, a 96-byte gap gives two calls. The gap must be a whole multiple of 48,
    /// or the cursor steps past last and the loop never ends.
    /// </summary>
    static internal unsafe void DestroyRange48(LabeledFloatLists* first, LabeledFloatLists* last, LabeledFloatListsAllocator* allocator)
    {
        LabeledFloatLists* cursor = first;
        // This guard is needed because the do-while below would otherwise run once on last itself
        // when the range is empty.
        if ((nint)first != (nint)last)
        {
            do
            {
                a(cursor, 0U);
                cursor = (LabeledFloatLists*)((nint)cursor + 48);
            }
            while ((nint)cursor != (nint)last);
        }
    }

    /// <summary>
    /// The body is empty, so the doubles in the range are left as they are; the same holds for
    /// CopyPairsNoOp below.
    /// </summary>
    static internal unsafe void CopyDoublesNoOp(double* first, double* last, DoubleAllocator* allocator)
    {
    }

    static internal unsafe void CopyPairsNoOp(DoublePairEntry* first, DoublePairEntry* last, DoublePairEntryAllocator* allocator)
    {
    }

    /// <summary>
    /// Copies only the doubles at offsets 8 and 16; the first 8 bytes of self keep whatever value
    /// they held before.
    /// </summary>
    static internal unsafe DoublePairEntry* CopyPairFields(DoublePairEntry* self, DoublePairEntry* other)
    {
        *(double*)((nint)self + 8) = *(double*)((nint)other + 8);
        *(double*)((nint)self + 16) = *(double*)((nint)other + 16);
        return self;
    }

    /// <summary>
    /// The 40-byte record is a 24-byte character buffer at offset 0, an int at 24, and a block
    /// vector in the remaining 12 bytes from offset 28. Each part is assigned from other in that
    /// order.
    /// </summary>
    static internal unsafe LabeledBlocks* CopyElement40(LabeledBlocks* self, LabeledBlocks* other)
    {
        AssignCharBufferCopy((CharBuffer2*)self, (CharBuffer2*)other);
        *(int*)((nint)self + 24) = *(int*)((nint)other + 24);
        djy((BlockVector*)((nint)self + 28), (BlockVector*)((nint)other + 28));
        return self;
    }

    /// <summary>
    /// The 48-byte record is a 24-byte character buffer followed by two 12-byte float buffers at
    /// offsets 24 and 36, each assigned from the matching field of other.
    /// </summary>
    static internal unsafe LabeledFloatLists* CopyElement48(LabeledFloatLists* self, LabeledFloatLists* other)
    {
        AssignCharBufferCopy((CharBuffer2*)self, (CharBuffer2*)other);
        AssignFloatBuffer((ChannelTail*)((nint)self + 24), (ChannelTail*)((nint)other + 24));
        AssignFloatBuffer((ChannelTail*)((nint)self + 36), (ChannelTail*)((nint)other + 36));
        return self;
    }

    /// <summary>
    /// Zeroes the three words so the pointer set starts out null.
    /// </summary>
    static internal unsafe LabeledFloatListsPointers* InitTripleZeroE(LabeledFloatListsPointers* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Returns begin + index * 48 with no bounds check, so index must be below CountOf48. For
    /// example, with begin 0x1000 and index 2, the result is 0x1060.
    /// </summary>
    static internal unsafe LabeledFloatLists* IndexAt48(LabeledFloatListsVector* self, uint index) => (LabeledFloatLists*)((int)(index * 48U) + *(int*)self);

    /// <summary>
    /// Uses the same arithmetic as IndexAt48.
    /// </summary>
    static internal unsafe LabeledFloatLists* ElementPtr48(LabeledFloatListsVector* self, uint index) => (LabeledFloatLists*)((int)(index * 48U) + *(int*)self);

    /// <summary>
    /// Computes (end - begin) / 48. For example, with begin 0x1000 and end 0x1090, this is 144 / 48
    /// = 3 elements.
    /// </summary>
    static internal unsafe uint CountOf48(LabeledFloatListsVector* self) => (uint)((*(int*)((nint)self + 4) - *(int*)self) / 48);

    /// <summary>
    /// Reads the vector address that SetBeginPtr48 stored in self's first word and passes it as the
    /// allocator to a, along with first and count. SetBeginPtr48 must therefore have run first.
    /// </summary>
    static internal unsafe LabeledFloatLists* FillRange48(LabeledFloatListsVectorRef* self, LabeledFloatLists* first, uint count)
    {
        LabeledFloatListsVector* owner = (LabeledFloatListsVector*)*(int*)self;
        return a(first, count, (LabeledFloatListsAllocator*)owner);
    }

    /// <summary>
    /// Stores owner's address as a 32-bit integer in self's first word, the word that FillRange48
    /// later reads back.
    /// </summary>
    static internal unsafe LabeledFloatListsVectorRef* SetBeginPtr48(LabeledFloatListsVectorRef* self, LabeledFloatListsVector* owner)
    {
        *(int*)self = (int)owner;
        return self;
    }

    static internal unsafe LabeledFloatListsAllocator* IdentityPtr48(LabeledFloatListsAllocator* self) => self;

    static internal unsafe LabeledBlocksPointers* InitTripleZeroF(LabeledBlocksPointers* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Returns begin + index * 40 with no bounds check. For example, index 3 is 120 bytes past
    /// begin.
    /// </summary>
    static internal unsafe LabeledBlocks* IndexAt40(LabeledBlocksVector* self, uint index) => (LabeledBlocks*)((int)(index * 40U) + *(int*)self);

    static internal unsafe LabeledBlocks* ElementPtr40(LabeledBlocksVector* self, uint index) => (LabeledBlocks*)((int)(index * 40U) + *(int*)self);

    /// <summary>
    /// Computes (end - begin) / 40. For example, 120 bytes of used space gives 3 records.
    /// </summary>
    static internal unsafe uint CountOf40(LabeledBlocksVector* self) => (uint)((*(int*)((nint)self + 4) - *(int*)self) / 40);

    /// <summary>
    /// Stores owner's address in self's first word, the same pattern as SetBeginPtr48.
    /// </summary>
    static internal unsafe LabeledBlocksVectorRef* SetBeginPtr40(LabeledBlocksVectorRef* self, LabeledBlocksVector* owner)
    {
        *(int*)self = (int)owner;
        return self;
    }

    static internal unsafe LabeledBlocksAllocator* IdentityPtr40(LabeledBlocksAllocator* self) => self;

    static internal unsafe DoublePointers* InitTripleZeroG(DoublePointers* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe void NoOpDoubleRange(DoubleVector* self, double* first, double* last)
    {
    }

    /// <summary>
    /// Capacity in doubles is (capacity end - begin) &gt;&gt; 3, and the proposal adds half of it.
    /// For example, capacity 10 gives half 5 and grown 15; a request of 12 yields 15, and a request
    /// of 20 yields 20. When capacity is above 536870911 - half, adding half could pass the limit,
    /// so the request is returned unchanged.
    /// </summary>
    static internal unsafe uint GrowCapacityDouble(DoubleVector* self, uint requested)
    {
        uint capacity = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3);
        uint half = capacity >> 1;
        if (capacity > 536870911U - half)
            return requested;
        uint grown = half + capacity;
        return grown >= requested ? grown : requested;
    }

    /// <summary>
    /// Forwards to CopyDoubleRangeAndAdvance with self as the allocator; the returned end pointer
    /// is discarded.
    /// </summary>
    static internal unsafe void CopyDoubleRangeTo(DoubleVector* self, double* first, double* last, double* destination) => CopyDoubleRangeAndAdvance(first, last, destination, (DoubleAllocator*)self);

    /// <summary>
    /// 536870911 is floor((2^32 - 1) / 8), the largest double count whose byte size still fits in
    /// 32 bits.
    /// </summary>
    static internal unsafe uint MaxCapacityDouble(DoubleVector* self) => 536870911U;

    /// <summary>
    /// The byte size is count * 8. A count above the limit would wrap; for example, 536870912
    /// &lt;&lt; 3 becomes 0. Such counts are forced to uint.MaxValue so they take the
    /// large-allocation path instead of a wrapped size. Sizes of 4096 bytes or more go to
    /// AllocateAligned, sizes from 1 to 4095 go to due, and 0 yields null. For example, 100 doubles
    /// (800 bytes) go to due, and 600 doubles (4800 bytes) go to AllocateAligned.
    /// </summary>
    static internal unsafe double* AllocateDoubles(DoubleAllocator* self, uint count)
    {
        uint size = count << 3;
        if (536870911U < count)
            size = uint.MaxValue;
        void* memory;
        if (size >= 4096U)
            memory = AllocateAligned(size);
        else if (size != 0U)
            memory = due(size);
        else
            memory = null;
        return (double*)memory;
    }

    static internal unsafe DoubleAllocator* IdentityDoublePtr(DoubleAllocator* self) => self;

    static internal unsafe DoublePairEntryPointers* InitTripleZeroH(DoublePairEntryPointers* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Returns begin + index * 24 with no bounds check. For example, index 2 is 48 bytes past
    /// begin.
    /// </summary>
    static internal unsafe DoublePairEntry* IndexAt24(NativeBuffer* self, uint index) => (DoublePairEntry*)((int)(index * 24U) + *(int*)self);

    static internal unsafe DoublePairEntry* ElementPtr24(NativeBuffer* self, uint index) => (DoublePairEntry*)((int)(index * 24U) + *(int*)self);

    /// <summary>
    /// Computes (end - begin) / 24. For example, 72 bytes of used space gives 3 entries.
    /// </summary>
    static internal unsafe uint CountOf24(NativeBuffer* self) => (uint)((*(int*)((nint)self + 4) - *(int*)self) / 24);

    /// <summary>
    /// Stores the buffer's address in self's first word.
    /// </summary>
    static internal unsafe DoublePairEntryVectorRef* SetBeginPtr24(DoublePairEntryVectorRef* self, NativeBuffer* owner)
    {
        *(int*)self = (int)owner;
        return self;
    }

    static internal unsafe DoublePairEntryAllocator* IdentityPtr24(DoublePairEntryAllocator* self) => self;

    /// <summary>
    /// Unlike FillRange48, this passes the vector itself as the allocator rather than reading a
    /// stored address.
    /// </summary>
    static internal unsafe LabeledFloatLists* FillRangeFromStore(LabeledFloatListsVector* self, LabeledFloatLists* first, uint count) => a(first, count, (LabeledFloatListsAllocator*)self);

    static internal unsafe uint MaxCapacityDoubleB(DoubleAllocator* self) => 536870911U;

    static internal unsafe DoubleAllocator* CastToDoublePtr(DoubleVectorView* self) => (DoubleAllocator*)self;

    /// <summary>
    /// The policy argument is not read; the behavior is the same as CopyDoubleRangeTo.
    /// </summary>
    static internal unsafe void CopyDoubleRangeWithPolicy(DoubleVector* self, double* first, double* last, double* destination, Allocator allocator) => CopyDoubleRangeAndAdvance(first, last, destination, (DoubleAllocator*)self);

    static internal unsafe DoubleAllocator* CastToDoublePtrB(DoubleStorage* self) => (DoubleAllocator*)self;

    static internal unsafe void RelocateEmptyPolicyA(LabeledFloatListsAllocator* self, LabeledFloatListsAllocator* other, Allocator allocator)
    {
    }

    static internal unsafe void RelocateEmptyPolicyB(LabeledBlocksAllocator* self, LabeledBlocksAllocator* other, Allocator allocator)
    {
    }

    static internal unsafe void RelocateEmptyPolicyC(DoubleAllocator* self, DoubleAllocator* other, Allocator allocator)
    {
    }

    static internal unsafe void RelocateEmptyPolicyD(DoublePairEntryAllocator* self, DoublePairEntryAllocator* other, Allocator allocator)
    {
    }

    /// <summary>
    /// Performs the same 48-byte destroy walk as DestroyRange48, but advances first itself instead
    /// of a copy. The flag is not read, and an equal first and last returns before any call.
    /// </summary>
    static internal unsafe void DestroyRangePolicy48(LabeledFloatLists* first, LabeledFloatLists* last, LabeledFloatListsAllocator* allocator, CopyFlag flag)
    {
        if ((nint)first == (nint)last)
            return;
        do
        {
            a(first, 0U);
            first = (LabeledFloatLists*)((nint)first + 48);
        }
        while ((nint)first != (nint)last);
    }

    static internal unsafe void CopyDoublesPolicy(double* first, double* last, DoubleAllocator* allocator, Allocator policy)
    {
    }

    static internal unsafe void CopyPairsPolicy(DoublePairEntry* first, DoublePairEntry* last, DoublePairEntryAllocator* allocator, Allocator policy)
    {
    }

    /// <summary>
    /// Takes the byte count from the pointer difference, passes the destination, the source and the
    /// byte count to a, and returns the destination moved forward by that many bytes. For example,
    /// three doubles give 24 bytes, so the result is destination + 3 elements. An empty range
    /// returns destination unchanged.
    /// </summary>
    static internal unsafe double* CopyDoubleRangeAndAdvance(double* first, double* last, double* destination, DoubleAllocator* allocator)
    {
        uint byteCount = (uint)(int)((nint)last - (nint)first);
        a((void*)destination, (void*)first, byteCount);
        return (double*)((int)byteCount + (nint)destination);
    }

    /// <summary>
    /// Reads the addresses held in the two slots and shifts their difference right by 3. For
    /// example, 0x1000 and 0x1028 give 40 &gt;&gt; 3 = 5 doubles.
    /// </summary>
    static internal unsafe int DoubleSpanCount(double** first, double** last) => *(int*)last - *(int*)first >> 3;

    static internal unsafe void NoOpStoreRange(LabeledFloatListsVector* self, LabeledFloatLists* first, LabeledFloatLists* last)
    {
    }

    /// <summary>
    /// Applies the same growth rule as GrowCapacityDouble with a stride of 48 and a limit of
    /// 89478485, which is floor((2^32 - 1) / 48). For example, capacity 4 gives half 2, so a
    /// request of 5 yields 6.
    /// </summary>
    static internal unsafe uint GrowCapacity48(LabeledFloatListsVector* self, uint requested)
    {
        uint capacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) / 48);
        uint half = capacity >> 1;
        if (capacity > 89478485U - half)
            return requested;
        uint grown = half + capacity;
        return grown >= requested ? grown : requested;
    }

    /// <summary>
    /// Forwards the source range and the destination to a, with self as the allocator.
    /// </summary>
    static internal unsafe void CopyStoreRangeTo(LabeledFloatListsVector* self, LabeledFloatLists* first, LabeledFloatLists* last, LabeledFloatLists* destination) => a(first, last, destination, (LabeledFloatListsAllocator*)self);

    static internal unsafe uint MaxCapacity48(LabeledFloatListsVector* self) => 89478485U;

    /// <summary>
    /// Counts above 89478485 would wrap: 89478486 * 48 = 4294967328, which becomes 32. Such counts
    /// are forced to uint.MaxValue instead. At the size tiers, 85 records (4080 bytes) go to due,
    /// and 86 records (4128 bytes) go to AllocateAligned.
    /// </summary>
    static internal unsafe LabeledFloatLists* AllocateElements48(LabeledFloatListsAllocator* self, uint count)
    {
        uint size = count * 48U;
        if (89478485U < count)
            size = uint.MaxValue;
        void* memory;
        if (size >= 4096U)
            memory = AllocateAligned(size);
        else if (size != 0U)
            memory = due(size);
        else
            memory = null;
        return (LabeledFloatLists*)memory;
    }

    static internal unsafe void NoOpRange40(LabeledBlocksVector* self, LabeledBlocks* first, LabeledBlocks* last)
    {
    }

    /// <summary>
    /// Applies the same growth rule with a stride of 40 and a limit of 107374182, which is
    /// floor((2^32 - 1) / 40). For example, capacity 7 gives half 3 and grown 10.
    /// </summary>
    static internal unsafe uint GrowCapacity40(LabeledBlocksVector* self, uint requested)
    {
        uint capacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) / 40);
        uint half = capacity >> 1;
        if (capacity > 107374182U - half)
            return requested;
        uint grown = half + capacity;
        return grown >= requested ? grown : requested;
    }

    /// <summary>
    /// Forwards the range to a with self as the allocator.
    /// </summary>
    static internal unsafe void CopyRangeTo40(LabeledBlocksVector* self, LabeledBlocks* first, LabeledBlocks* last, LabeledBlocks* destination) => a(first, last, destination, (LabeledBlocksAllocator*)self);

    static internal unsafe uint MaxCapacity40(LabeledBlocksVector* self) => 107374182U;

    /// <summary>
    /// Uses the same overflow guard and size tiers as the other allocators. For example, 102
    /// records (4080 bytes) go to due, and 103 records (4120 bytes) go to AllocateAligned.
    /// </summary>
    static internal unsafe LabeledBlocks* AllocateElements40(LabeledBlocksAllocator* self, uint count)
    {
        uint size = count * 40U;
        if (107374182U < count)
            size = uint.MaxValue;
        void* memory;
        if (size >= 4096U)
            memory = AllocateAligned(size);
        else if (size != 0U)
            memory = due(size);
        else
            memory = null;
        return (LabeledBlocks*)memory;
    }

    static internal unsafe void NoOpRange24(NativeBuffer* self, DoublePairEntry* first, DoublePairEntry* last)
    {
    }

    /// <summary>
    /// Applies the same growth rule with a stride of 24 and a limit of 178956970, which is
    /// floor((2^32 - 1) / 24). With capacity 1, half is 0 and grown is 1, so a request of 2 yields
    /// 2; the request is what lets a one-element buffer grow.
    /// </summary>
    static internal unsafe uint GrowCapacity24(NativeBuffer* self, uint requested)
    {
        uint capacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) / 24);
        uint half = capacity >> 1;
        if (capacity > 178956970U - half)
            return requested;
        uint grown = half + capacity;
        return grown >= requested ? grown : requested;
    }

    /// <summary>
    /// Forwards to b rather than a, the same choice that CopyRangeToPolicy24 makes below.
    /// </summary>
    static internal unsafe void CopyRangeTo24(NativeBuffer* self, DoublePairEntry* first, DoublePairEntry* last, DoublePairEntry* destination) => b(first, last, destination, (DoublePairEntryAllocator*)self);

    static internal unsafe uint MaxCapacity24(NativeBuffer* self) => 178956970U;

    /// <summary>
    /// Uses the same guard and tiers as the other allocators. For example, 170 entries (4080 bytes)
    /// go to due, and 171 entries (4104 bytes) go to AllocateAligned.
    /// </summary>
    static internal unsafe DoublePairEntry* AllocateElements24(DoublePairEntryAllocator* self, uint count)
    {
        uint size = count * 24U;
        if (178956970U < count)
            size = uint.MaxValue;
        void* memory;
        if (size >= 4096U)
            memory = AllocateAligned(size);
        else if (size != 0U)
            memory = due(size);
        else
            memory = null;
        return (DoublePairEntry*)memory;
    }

    static internal unsafe uint MaxCapacity48B(LabeledFloatListsAllocator* self) => 89478485U;

    static internal unsafe LabeledFloatListsAllocator* CastToElementPtr(LabeledFloatListsView* self) => (LabeledFloatListsAllocator*)self;

    /// <summary>
    /// The allocator argument is not read; self is passed to a in its place.
    /// </summary>
    static internal unsafe void CopyRangeToPolicy48(LabeledFloatListsVector* self, LabeledFloatLists* first, LabeledFloatLists* last, LabeledFloatLists* destination, Allocator allocator) => a(first, last, destination, (LabeledFloatListsAllocator*)self);

    static internal unsafe uint MaxCapacity40B(LabeledBlocksAllocator* self) => 107374182U;

    static internal unsafe LabeledBlocksAllocator* CastToElement40(LabeledBlocksView* self) => (LabeledBlocksAllocator*)self;

    static internal unsafe void CopyRangeToPolicy40(LabeledBlocksVector* self, LabeledBlocks* first, LabeledBlocks* last, LabeledBlocks* destination, Allocator allocator) => a(first, last, destination, (LabeledBlocksAllocator*)self);

    static internal unsafe uint MaxCapacity24B(DoublePairEntryAllocator* self) => 178956970U;

    static internal unsafe DoublePairEntryAllocator* CastToElement24(DoublePairEntryView* self) => (DoublePairEntryAllocator*)self;

    /// <summary>
    /// The allocator argument is not read; the range goes to b with self as the allocator.
    /// </summary>
    static internal unsafe void CopyRangeToPolicy24(NativeBuffer* self, DoublePairEntry* first, DoublePairEntry* last, DoublePairEntry* destination, Allocator allocator) => b(first, last, destination, (DoublePairEntryAllocator*)self);

    static internal unsafe LabeledFloatListsAllocator* CastToStorePtr(LabeledFloatListsStorage* self) => (LabeledFloatListsAllocator*)self;

    static internal unsafe LabeledBlocksAllocator* CastToStorePtrB(LabeledBlocksStorage* self) => (LabeledBlocksAllocator*)self;

    static internal unsafe DoublePairEntryAllocator* CastToElement24B(DoublePairEntryStorage* self) => (DoublePairEntryAllocator*)self;

    static internal unsafe LabeledFloatListsAllocator* IdentityStorePtr(LabeledFloatListsAllocator* self) => self;

    static internal unsafe LabeledBlocksAllocator* IdentityPtr40B(LabeledBlocksAllocator* self) => self;

    static internal unsafe DoubleAllocator* IdentityDoublePtrB(DoubleAllocator* self) => self;

    static internal unsafe DoublePairEntryAllocator* IdentityPtr24B(DoublePairEntryAllocator* self) => self;

    static internal unsafe LabeledFloatLists* IdentityPtr48B(LabeledFloatLists* self) => self;

    /// <summary>
    /// Calls a(element, 0U) on a single 48-byte record; the allocator is not read.
    /// </summary>
    static internal unsafe void DestroyOneStore48(LabeledFloatListsAllocator* self, LabeledFloatLists* element)
    {
        a(element, 0U);
    }

    static internal unsafe LabeledBlocks* IdentityPtr40C(LabeledBlocks* self) => self;

    static internal unsafe double* IdentityDoublePtrC(double* self) => self;

    /// <summary>
    /// The tag is not read; the result is the same element count as DoubleSpanCount.
    /// </summary>
    static internal unsafe int DoubleSpanCountTagged(double** first, double** last, CountTag tag) => *(int*)last - *(int*)first >> 3;

    static internal unsafe double* OffsetDoublePtr(double* self, int offset) => self;

    static internal unsafe CharPtrRef* BindSpanRange(CharPtrRef* self, double** first, double** last) => self;

    /// <summary>
    /// Performs the same byte copy and advance as CopyDoubleRangeAndAdvance; the state and policy
    /// arguments are not read.
    /// </summary>
    static internal unsafe double* CopyDoubleRangeFull(double* first, double* last, double* destination, DoubleAllocator* allocator, CharPtrRef state, Allocator policy)
    {
        uint byteCount = (uint)(int)((nint)last - (nint)first);
        a((void*)destination, (void*)first, byteCount);
        return (double*)((int)byteCount + (nint)destination);
    }

    /// <summary>
    /// Writes value's address into the slot as a 32-bit integer.
    /// </summary>
    static internal unsafe void AssignDoublePtr(double** self, double* value) => *(int*)self = (int)value;

    /// <summary>
    /// Divides the difference of the two stored addresses by 48. For example, a gap of 240 bytes
    /// gives 5.
    /// </summary>
    static internal unsafe int CountStoreSpan48(LabeledFloatLists** first, LabeledFloatLists** last) => (*(int*)last - *(int*)first) / 48;

    /// <summary>
    /// Divides the stored-address difference by 40.
    /// </summary>
    static internal unsafe int CountElementSpan40(LabeledBlocks** first, LabeledBlocks** last) => (*(int*)last - *(int*)first) / 40;

    /// <summary>
    /// Divides the stored-address difference by 24.
    /// </summary>
    static internal unsafe int CountPairSpan24(DoublePairEntry** first, DoublePairEntry** last) => (*(int*)last - *(int*)first) / 24;

    /// <summary>
    /// Copies the end word into the begin word and returns it, so begin equals end afterwards and
    /// the range covers no elements.
    /// </summary>
    static internal unsafe DoublePairEntry* TakeBeginPtr24(DoublePairEntryRange* self)
    {
        int end = *(int*)((nint)self + 4);
        *(int*)self = end;
        return (DoublePairEntry*)end;
    }

    static internal unsafe void NoOpPairRelease(DoublePairEntryRange* self)
    {
    }

    /// <summary>
    /// Sets both begin and end to first and stores the allocator at offset 8, so the range starts
    /// empty and grows from first.
    /// </summary>
    static internal unsafe DoublePairEntryRange* InitPairRange(DoublePairEntryRange* self, DoublePairEntry* first, DoublePairEntryAllocator* allocator)
    {
        *(int*)self = (int)first;
        *(int*)((nint)self + 4) = (int)first;
        *(int*)((nint)self + 8) = (int)allocator;
        return self;
    }

    static internal unsafe LabeledBlocks* TakeBeginPtr40(LabeledBlocksRange* self)
    {
        int end = *(int*)((nint)self + 4);
        *(int*)self = end;
        return (LabeledBlocks*)end;
    }

    /// <summary>
    /// Passes begin, end and the stored allocator to a; after TakeBeginPtr40 the two addresses are
    /// equal.
    /// </summary>
    static internal unsafe void ReleaseElementRange40(LabeledBlocksRange* self)
    {
        a((LabeledBlocks*)*(int*)self, (LabeledBlocks*)*(int*)((nint)self + 4), (LabeledBlocksAllocator*)*(int*)((nint)self + 8));
    }

    static internal unsafe LabeledBlocksRange* InitElementRange40(LabeledBlocksRange* self, LabeledBlocks* first, LabeledBlocksAllocator* allocator)
    {
        *(int*)self = (int)first;
        *(int*)((nint)self + 4) = (int)first;
        *(int*)((nint)self + 8) = (int)allocator;
        return self;
    }

    /// <summary>
    /// Makes begin equal to end. A following DestroyStoreRange48 then returns at once, so the
    /// records built so far are kept.
    /// </summary>
    static internal unsafe LabeledFloatLists* TakeBeginPtr48(LabeledFloatListsRange* self)
    {
        int end = *(int*)((nint)self + 4);
        *(int*)self = end;
        return (LabeledFloatLists*)end;
    }

    /// <summary>
    /// Calls a(cursor, 0U) on each record from begin to end in 48-byte steps. An equal begin and
    /// end returns before the do-while would touch end.
    /// </summary>
    static internal unsafe void DestroyStoreRange48(LabeledFloatListsRange* self)
    {
        LabeledFloatLists* cursor;
        LabeledFloatLists* end = (LabeledFloatLists*)*(int*)((nint)self + 4);
        cursor = (LabeledFloatLists*)*(int*)self;
        if ((nint)cursor == (nint)end)
            return;
        do
        {
            a(cursor, 0U);
            cursor = (LabeledFloatLists*)((nint)cursor + 48);
        }
        while ((nint)cursor != (nint)end);
    }

    /// <summary>
    /// Sets begin and end to first and records the allocator at offset 8.
    /// </summary>
    static internal unsafe LabeledFloatListsRange* InitStoreRange48(LabeledFloatListsRange* self, LabeledFloatLists* first, LabeledFloatListsAllocator* allocator)
    {
        *(int*)self = (int)first;
        *(int*)((nint)self + 4) = (int)first;
        *(int*)((nint)self + 8) = (int)allocator;
        return self;
    }

    /// <summary>
    /// Passes the allocator and the current end to a, then advances end by one 40-byte record.
    /// Because end moves only after a returns, the range counts only records whose call completed.
    /// </summary>
    static internal unsafe void PushBackElement40(LabeledBlocksRange* self)
    {
        a((LabeledBlocksAllocator*)*(int*)((nint)self + 8), (LabeledBlocks*)*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 40;
    }

    /// <summary>
    /// Performs the same byte copy as CopyDoubleRangeAndAdvance, but without an allocator argument.
    /// </summary>
    static internal unsafe double* CopyDoubleRangeSimple(double* first, double* last, double* destination)
    {
        uint byteCount = (uint)(int)((nint)last - (nint)first);
        a((void*)destination, (void*)first, byteCount);
        return (double*)((int)byteCount + (nint)destination);
    }

    static internal unsafe LabeledFloatLists* IdentityStorePtrB(LabeledFloatLists* self) => self;

    /// <summary>
    /// The tag is not read; the result is the stored-address difference divided by 48.
    /// </summary>
    static internal unsafe int StoreSpanCountPolicy(LabeledFloatLists** first, LabeledFloatLists** last, CountTag tag) => (*(int*)last - *(int*)first) / 48;

    static internal unsafe LabeledFloatLists* OffsetStorePtr(LabeledFloatLists* self, int offset) => self;

    static internal unsafe void AssignStorePtr(LabeledFloatLists** self, LabeledFloatLists* value) => *(int*)self = (int)value;

    static internal unsafe LabeledBlocks* IdentityElementPtr40(LabeledBlocks* self) => self;

    static internal unsafe int ElementSpanCountPolicy(LabeledBlocks** first, LabeledBlocks** last, CountTag tag) => (*(int*)last - *(int*)first) / 40;

    static internal unsafe LabeledBlocks* OffsetElementPtr(LabeledBlocks* self, int offset) => self;

    static internal unsafe void AssignElementPtr(LabeledBlocks** self, LabeledBlocks* value) => *(int*)self = (int)value;

    static internal unsafe DoublePairEntry* IdentityPairPtr24(DoublePairEntry* self) => self;

    static internal unsafe int PairSpanCountPolicy(DoublePairEntry** first, DoublePairEntry** last, CountTag tag) => (*(int*)last - *(int*)first) / 24;

    static internal unsafe DoublePairEntry* OffsetPairPtr(DoublePairEntry* self, int offset) => self;

    static internal unsafe void AssignPairPtr(DoublePairEntry** self, DoublePairEntry* value) => *(int*)self = (int)value;

    static internal unsafe DoublePairEntry* IdentityPairPtrB(DoublePairEntry* self) => self;

    static internal unsafe LabeledFloatLists* IdentityStorePtrC(LabeledFloatLists* self) => self;

    static internal unsafe LabeledBlocks* IdentityElementPtrB(LabeledBlocks* self) => self;

    static internal unsafe DoublePairEntry* IdentityPairPtrC(DoublePairEntry* self) => self;

    /// <summary>
    /// Passes the current end and value to elu, then advances end by 48. The end moves only after
    /// elu returns.
    /// </summary>
    static internal unsafe void PushBackStore48(LabeledFloatListsRange* self, LabeledFloatLists* value)
    {
        elu((LabeledFloatLists*)*(int*)((nint)self + 4), value);
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 48;
    }

    static internal unsafe LabeledFloatLists* IdentityStorePtrD(LabeledFloatLists* self) => self;

    /// <summary>
    /// Forwards the destination and source to elu; the allocator is not read.
    /// </summary>
    static internal unsafe void MoveStoreRange48(LabeledFloatListsAllocator* self, LabeledFloatLists* destination, LabeledFloatLists* source) => elu(destination, source);

    static internal unsafe LabeledBlocks* IdentityElementPtrC(LabeledBlocks* self) => self;

    static internal unsafe DoublePairEntry* IdentityPairPtrD(DoublePairEntry* self) => self;

    /// <summary>
    /// Computes the count as (end - begin) / 24 and calls aw() when index is not below it, then
    /// returns begin + index * 24. For example, with 3 entries, index 3 reaches aw().
    /// </summary>
    static internal unsafe DoublePairEntry* ReserveAndIndexPair24(NativeBuffer* self, uint index)
    {
        int begin = *(int*)self;
        if ((uint)((*(int*)((nint)self + 4) - begin) / 24) <= index)
            aw();
        return (DoublePairEntry*)((int)(index * 24U) + begin);
    }

    /// <summary>
    /// Copies all three words from other and then zeroes other, so other becomes empty. Self's
    /// previous words are overwritten without being passed anywhere. Self and other must differ,
    /// because with a shared address the zeroing wipes the copied words.
    /// </summary>
    static internal unsafe NativeBuffer* MoveVectorPair24(NativeBuffer* self, NativeBuffer* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        *(int*)((nint)other + 8) = 0;
        return self;
    }

    static internal unsafe DoublePairEntryAllocator* IdentityPairAssign(DoublePairEntryAllocator* self, DoublePairEntryAllocator* other) => self;

    /// <summary>
    /// Empties the buffer first, then reserves room for exactly count entries with end equal to
    /// begin. For example, count 4 puts capacity end 96 bytes past the new storage.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal unsafe bool ResetAndAllocatePairs(NativeBuffer* self, uint count)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        // A zero count returns false with no allocation, leaving all three words null.
        if (count == 0U)
            return false;
        // Counts above 178956970 reach ax() before the allocation, since their byte size would not
        // fit in 32 bits.
        if (count > 178956970U)
            ax();
        DoublePairEntry* storage = AllocateElements24((DoublePairEntryAllocator*)self, count);
        *(int*)self = (int)storage;
        *(int*)((nint)self + 4) = (int)storage;
        *(int*)((nint)self + 8) = (int)((int)count * 24 + (nint)storage);
        return true;
    }

    /// <summary>
    /// The allocator is not read; the three words are zeroed.
    /// </summary>
    static internal unsafe DoublePairEntryView* InitEmptyPairVector(DoublePairEntryView* self, DoublePairEntryAllocator* allocator)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Returns a's result for the range, with self passed as the allocator.
    /// </summary>
    static internal unsafe DoublePairEntry* CopyRangeToPairs(NativeBuffer* self, DoublePairEntry* first, DoublePairEntry* last, DoublePairEntry* destination) => a(first, last, destination, (DoublePairEntryAllocator*)self);

    static internal unsafe DoublePairEntryAllocator* IdentityPairPtrE(DoublePairEntryAllocator* self) => self;

    /// <summary>
    /// Neither the tag nor the allocator is read; the three words are zeroed.
    /// </summary>
    static internal unsafe DoublePairEntryStorage* InitEmptyPairVectorB(DoublePairEntryStorage* self, Allocator3 tag, DoublePairEntryAllocator* allocator)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe DoublePairEntry* IdentityPairPtrF(DoublePairEntry* self) => self;

    /// <summary>
    /// The second float defaults to 1, while ItemFloatPairRecord.a defaults to all zero.
    /// </summary>
    static internal unsafe WallAnalysisInput.a* InitDefaultFloatPairA(WallAnalysisInput.a* self)
    {
        *(float*)self = 0.0f;
        *(float*)((nint)self + 4) = 1f;
        return self;
    }

    static internal unsafe ItemFloatPairRecord.a* InitDefaultFloatPairA(ItemFloatPairRecord.a* self)
    {
        *(float*)self = 0.0f;
        *(float*)((nint)self + 4) = 0.0f;
        return self;
    }

    /// <summary>
    /// Copies the int at offset 0 and the floats at 4 and 8, then applies a to the stores at 12 and
    /// 24. The transform vector at 36 is moved, so other's vector there ends up empty.
    /// </summary>
    static internal unsafe WallAnalysisInput* CopyTransformRecord(WallAnalysisInput* self, WallAnalysisInput* other)
    {
        *(int*)self = *(int*)other;
        *(float*)((nint)self + 4) = *(float*)((nint)other + 4);
        *(float*)((nint)self + 8) = *(float*)((nint)other + 8);
        a((EffectStore*)((nint)self + 12), (EffectStore*)((nint)other + 12));
        a((EffectStore*)((nint)self + 24), (EffectStore*)((nint)other + 24));
        MoveAssignTransforms((WallTransformVector*)((nint)self + 36), (WallTransformVector*)((nint)other + 36));
        return self;
    }

    /// <summary>
    /// The first 12 bytes go through MoveVector12Alt, and the float pair vector at offset 12 is
    /// moved, so other's vector there is left empty.
    /// </summary>
    static internal unsafe ItemFloatPairRecord* CopyTransformPairRecord(ItemFloatPairRecord* self, ItemFloatPairRecord* other)
    {
        MoveVector12Alt((ItemList*)self, (ItemList*)other);
        MoveAssignFloatVector((FloatPairVector*)((nint)self + 12), (FloatPairVector*)((nint)other + 12));
        return self;
    }

    /// <summary>
    /// Returns end - 8, the last 8-byte pair, so the vector must not be empty. For example, with
    /// begin 0x2000 and end 0x2018, the result is 0x2010, the third pair.
    /// </summary>
    static internal unsafe ItemFloatPairRecord.a* LastElementMinus8(FloatPairVector* self) => (ItemFloatPairRecord.a*)(*(int*)((nint)self + 4) - 8);

    /// <summary>
    /// Returns begin + index * 8 with no bounds check.
    /// </summary>
    static internal unsafe ItemFloatPairRecord.a* IndexAtDouble8(FloatPairVector* self, uint index) => (ItemFloatPairRecord.a*)((int)(index * 8U) + *(int*)self);

    /// <summary>
    /// Computes (end - begin) &gt;&gt; 3. For example, 24 bytes of used space gives 3 pairs.
    /// </summary>
    static internal unsafe uint CountOfDouble8(FloatPairVector* self) => (uint)(*(int*)((nint)self + 4) - *(int*)self >> 3);

    /// <summary>
    /// Returns true when begin and end hold the same address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal unsafe bool IsEmptyDouble8(FloatPairVector* self) => *(int*)self == *(int*)((nint)self + 4);

    /// <summary>
    /// Moving end back to begin makes the count 0 while keeping the capacity; no element is
    /// visited.
    /// </summary>
    static internal unsafe void ResetEndToBegin(FloatPairVector* self)
    {
        *(int*)((nint)self + 4) = *(int*)self;
    }

    /// <summary>
    /// Acts only when count exceeds the current capacity, (capacity end - begin) &gt;&gt; 3. For
    /// example, with capacity 4, a count of 4 does nothing and a count of 5 calls emw(self, 5).
    /// Counts above 536870911 reach av() first.
    /// </summary>
    static internal unsafe void ReserveDouble8(FloatPairVector* self, uint count)
    {
        if (count > (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3))
        {
            if (count > 536870911U)
                av();
            emw(self, count);
        }
    }

    static internal unsafe void PushBackFloatPair(FloatPairVector* self, ItemFloatPairRecord.a* value)
    {
        b(self, value);
    }

    static internal unsafe void ClearFloatPairs(FloatPairVector* self)
    {
        a(self);
    }

    /// <summary>
    /// The address check matters. If self and other were the same, the zeroing below would wipe the
    /// words just copied and leave the vector empty.
    /// </summary>
    static internal unsafe FloatPairVector* MoveAssignFloatVector(FloatPairVector* self, FloatPairVector* other)
    {
        if ((nint)self != (nint)other)
        {
            // Self's old contents go to a before its words are overwritten by other's.
            a(self);
            *(int*)self = *(int*)other;
            *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
            *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
            *(int*)other = 0;
            *(int*)((nint)other + 4) = 0;
            *(int*)((nint)other + 8) = 0;
        }
        return self;
    }

    static internal unsafe FloatPairVector* InitEmptyFloatVector(FloatPairVector* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Returns end - 8, the last transform, so the vector must be non-empty.
    /// </summary>
    static internal unsafe WallAnalysisInput.a* LastElementMinus8B(WallTransformVector* self) => (WallAnalysisInput.a*)(*(int*)((nint)self + 4) - 8);

    /// <summary>
    /// Returns begin + index * 8 with no bounds check.
    /// </summary>
    static internal unsafe WallAnalysisInput.a* IndexAtFloat8(WallTransformVector* self, uint index) => (WallAnalysisInput.a*)((int)(index * 8U) + *(int*)self);

    /// <summary>
    /// Computes (end - begin) &gt;&gt; 3.
    /// </summary>
    static internal unsafe uint CountOfFloat8(WallTransformVector* self) => (uint)(*(int*)((nint)self + 4) - *(int*)self >> 3);

    /// <summary>
    /// Sets end to begin, so the count becomes 0 and the capacity stays.
    /// </summary>
    static internal unsafe void ResetEndToBeginB(WallTransformVector* self)
    {
        *(int*)((nint)self + 4) = *(int*)self;
    }

    /// <summary>
    /// Grows only when count exceeds the current capacity in 8-byte elements; counts above
    /// 536870911 reach au() before the call to a.
    /// </summary>
    static internal unsafe void ReserveFloat8(WallTransformVector* self, uint count)
    {
        if (count > (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3))
        {
            if (count > 536870911U)
                au();
            a(self, count);
        }
    }

    static internal unsafe void PushBackTransform(WallTransformVector* self, WallAnalysisInput.a* value)
    {
        b(self, value);
    }

    static internal unsafe void ClearTransforms(WallTransformVector* self)
    {
        a(self);
    }

    /// <summary>
    /// This follows the same move-assign order as MoveAssignFloatVector: an address check, then a
    /// on self, then the three words are copied and other is zeroed.
    /// </summary>
    static internal unsafe WallTransformVector* MoveAssignTransforms(WallTransformVector* self, WallTransformVector* other)
    {
        if ((nint)self != (nint)other)
        {
            a(self);
            *(int*)self = *(int*)other;
            *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
            *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
            *(int*)other = 0;
            *(int*)((nint)other + 4) = 0;
            *(int*)((nint)other + 8) = 0;
        }
        return self;
    }

    static internal unsafe WallTransformVector* InitEmptyTransforms(WallTransformVector* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Returns the address of the word at offset 4, which is the end slot in the three-word layout.
    /// </summary>
    static internal unsafe ItemFloatPairRecord.a** SecondPointerGap(FloatPairPointerHolder* self) => (ItemFloatPairRecord.a**)((nint)self + 4);

    static internal unsafe ItemFloatPairRecord.a** SecondPointerGapB(FloatPairPointerHolder* self) => (ItemFloatPairRecord.a**)((nint)self + 4);

    /// <summary>
    /// Returns the address of the word at offset 0, which is the begin slot.
    /// </summary>
    static internal unsafe ItemFloatPairRecord.a** FirstPointerSlot(FloatPairPointerHolder* self) => (ItemFloatPairRecord.a**)self;

    static internal unsafe ItemFloatPairRecord.a** FirstPointerSlotB(FloatPairPointerHolder* self) => (ItemFloatPairRecord.a**)self;

    static internal unsafe FloatPairAllocator* CastToPointerHolder(FloatPairPointerHolder* self) => (FloatPairAllocator*)self;

    static internal unsafe void NoOpPointerHolder(FloatPairPointerHolder* self)
    {
    }

    /// <summary>
    /// The body is empty; the allocator is not read.
    /// </summary>
    static internal unsafe void AssignPointerHolder(FloatPairPointerHolder* self, FloatPairAllocator* allocator)
    {
    }

    /// <summary>
    /// Zeroes the three words of the pointer holder.
    /// </summary>
    static internal unsafe FloatPairPointerHolder* InitEmptyPointerHolder(FloatPairPointerHolder* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe void NoOpFloatRange(FloatPairVector* self, ItemFloatPairRecord.a* first, ItemFloatPairRecord.a* last)
    {
    }

    static internal unsafe void NoOpFloatRangeB(FloatPairVector* self, ItemFloatPairRecord.a* first, ItemFloatPairRecord.a* last)
    {
    }

    /// <summary>
    /// Compares the capacity end at offset 8 with the end at offset 4, so it is true while unused
    /// capacity remains and false when the vector is full.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal unsafe bool HasElementsFloat(FloatPairVector* self) => *(int*)((nint)self + 8) != *(int*)((nint)self + 4);

    /// <summary>
    /// Computes (capacity end - begin) &gt;&gt; 3, which counts allocated slots rather than stored
    /// pairs.
    /// </summary>
    static internal unsafe uint CountFloatPairs(FloatPairVector* self) => (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3);

    static internal unsafe uint MaxCapacityFloatPairs(FloatPairVector* self) => 536870911U;

    /// <summary>
    /// Copies the three words and zeroes other. Unlike MoveAssignFloatVector, self's previous
    /// contents are not passed to a first, and there is no address check. The allocator is not
    /// read.
    /// </summary>
    static internal unsafe void MoveVectorPolicyFloat(FloatPairVector* self, FloatPairVector* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        *(int*)((nint)other + 8) = 0;
    }

    static internal unsafe WallAnalysisInput.a** SecondPointerGapD(WallTransformPointerHolder* self) => (WallAnalysisInput.a**)((nint)self + 4);

    static internal unsafe WallAnalysisInput.a** SecondPointerGapC(WallTransformPointerHolder* self) => (WallAnalysisInput.a**)((nint)self + 4);

    static internal unsafe WallAnalysisInput.a** FirstPointerSlotC(WallTransformPointerHolder* self) => (WallAnalysisInput.a**)self;

    static internal unsafe WallAnalysisInput.a** FirstPointerSlotD(WallTransformPointerHolder* self) => (WallAnalysisInput.a**)self;

    static internal unsafe WallTransformAllocator* CastToPointerHolderB(WallTransformPointerHolder* self) => (WallTransformAllocator*)self;

    static internal unsafe void NoOpPointerHolderB(WallTransformPointerHolder* self)
    {
    }

    static internal unsafe void AssignPointerHolderB(WallTransformPointerHolder* self, WallTransformAllocator* allocator)
    {
    }

    static internal unsafe WallTransformPointerHolder* InitEmptyPointerHolderB(WallTransformPointerHolder* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe void NoOpTransformRange(WallTransformVector* self, WallAnalysisInput.a* first, WallAnalysisInput.a* last)
    {
    }

    static internal unsafe void NoOpTransformRangeB(WallTransformVector* self, WallAnalysisInput.a* first, WallAnalysisInput.a* last)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    static internal unsafe bool HasElementsTransform(WallTransformVector* self) => *(int*)((nint)self + 8) != *(int*)((nint)self + 4);

    /// <summary>
    /// Computes (capacity end - begin) &gt;&gt; 3, counting allocated transform slots.
    /// </summary>
    static internal unsafe uint CountTransforms(WallTransformVector* self) => (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3);

    static internal unsafe uint MaxCapacityTransforms(WallTransformVector* self) => 536870911U;

    /// <summary>
    /// Copies the three words and zeroes other, without releasing self's old contents; the
    /// allocator is not read.
    /// </summary>
    static internal unsafe void MoveVectorPolicyTransform(WallTransformVector* self, WallTransformVector* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        *(int*)((nint)other + 8) = 0;
    }

    static internal unsafe FloatPairAllocator* CastToPointerHolderC(ap2* self) => (FloatPairAllocator*)self;

    static internal unsafe uint MaxCapacityPointerHolder(FloatPairAllocator* self) => 536870911U;

    /// <summary>
    /// Returns the address of the word at offset 8, which is the capacity-end slot.
    /// </summary>
    static internal unsafe ItemFloatPairRecord.a** ThirdPointerGap(FloatPairPointerHolder* self) => (ItemFloatPairRecord.a**)((nint)self + 8);

    static internal unsafe ItemFloatPairRecord.a** ThirdPointerGapB(FloatPairPointerHolder* self) => (ItemFloatPairRecord.a**)((nint)self + 8);

    static internal unsafe ap4* CastToPointerHolderD(FloatPairPointerHolder* self) => (ap4*)self;

    static internal unsafe ap4* CastToPointerHolderE(FloatPairPointerHolder* self) => (ap4*)self;

    static internal unsafe FloatPairAllocator* CastToPointerHolderF(FloatPairPointerHolder* self) => (FloatPairAllocator*)self;

    /// <summary>
    /// Forwards the range and the destination to a, with self as the allocator.
    /// </summary>
    static internal unsafe void CopyFloatRangeTo(FloatPairVector* self, ItemFloatPairRecord.a* first, ItemFloatPairRecord.a* last, ItemFloatPairRecord.a* destination) => a(first, last, destination, (FloatPairAllocator*)self);

    static internal unsafe void MoveVectorPolicyFloatB(FloatPairVector* self, FloatPairVector* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        *(int*)((nint)other + 8) = 0;
    }

    /// <summary>
    /// Uses the same overflow guard and tiers as AllocateDoubles, since pairs are also 8 bytes. For
    /// example, 511 pairs (4088 bytes) go to due, and 512 pairs (4096 bytes) reach AllocateAligned
    /// because the test is 4096 or more.
    /// </summary>
    static internal unsafe ItemFloatPairRecord.a* AllocateFloatPairs(FloatPairAllocator* self, uint count)
    {
        uint size = count << 3;
        if (536870911U < count)
            size = uint.MaxValue;
        void* memory;
        if (size >= 4096U)
            memory = AllocateAligned(size);
        else if (size != 0U)
            memory = due(size);
        else
            memory = null;
        return (ItemFloatPairRecord.a*)memory;
    }

    static internal unsafe WallTransformAllocator* CastToPointerHolderG(ap5* self) => (WallTransformAllocator*)self;

    /// <summary>
    /// 536870911 is the largest count of 8-byte transforms whose byte size fits in 32 bits.
    /// </summary>
    static internal unsafe uint MaxCapacityPointerHolderB(WallTransformAllocator* self) => 536870911U;

    /// <summary>
    /// Returns the address of the capacity-end word at offset 8.
    /// </summary>
    static internal unsafe WallAnalysisInput.a** ThirdPointerGapC(WallTransformPointerHolder* self) => (WallAnalysisInput.a**)((nint)self + 8);
}
