/*
 * Manages growable arrays kept in native memory as three 32-bit words: a start pointer at offset
 * 0, a one-past-last-element pointer at offset 4 and an end-of-storage pointer at offset 8.
 * Element sizes are 20 bytes for Group, 12 for BlockVector, NativeRecord and NativeEntry, 56 for
 * NativeItem and 44 for NativeIndexItem. The many casting helpers reinterpret one address as a
 * list, view, block or allocator, which relies on all of these types sharing that three-word
 * header. Counts and capacities come from pointer differences divided by the element size, growth
 * adds half the current capacity, and allocation switches routines at 4096 bytes. Destroy helpers
 * walk a range in 12-byte steps and call b on each element.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Sets up a GroupList with room for count 20-byte Group elements and no elements in use. It
    /// returns true only when storage was requested. The three header words are zeroed first, so a
    /// list given count 0 is left as an empty list with null pointers and the result is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InitializeBlock(GroupList* list, uint count)
    {
        *(int*)list = 0;
        *(int*)((IntPtr)list + 4) = 0;
        *(int*)((IntPtr)list + 8) = 0;
        bool result;
        // A zero count returns before any allocation, so callers must be ready for a list whose
        // three words are all zero.
        if (count == 0u)
        {
            result = false;
        }
        else
        {
            // 214748364 is the largest count whose byte size, count * 20, fits in an unsigned
            // 32-bit value: 214748364 * 20 = 4294967280. Larger counts call by() before the
            // allocation is attempted.
            if (count > 214748364u)
            {
                by();
            }
            // After allocation, start and last both point at the new block, giving zero elements
            // in use. The end word is start + count * 20; for count 3 at address 0x1000 that is
            // 0x103C. The multiply is done in 64 bits, so it cannot wrap for counts up to the
            // limit above.
            Group* groups = AllocateDescriptors((NativeListAllocator*)list, count);
            *(int*)list = (int)groups;
            *(int*)((IntPtr)list + 4) = (int)groups;
            *(int*)((IntPtr)list + 8) = (int)((long)((long)((ulong)count * 20uL)) + (long)((IntPtr)groups));
            // Reports success even though no elements exist yet; only the capacity was reserved.
            result = true;
        }
        return result;
    }
    /// <summary>
    /// Returns the same address under another type. This works only because a NativeStoreBlock
    /// begins with the same start, last and end words that ByteRange code reads.
    /// </summary>
    internal unsafe static ByteRange* StoreBlockAsByteRange(NativeStoreBlock* block)
    {
        return (ByteRange*)block;
    }
    /// <summary>
    /// Returns the address of the end-of-storage word at offset 8, so the caller can read or
    /// overwrite the capacity bound in place.
    /// </summary>
    internal unsafe static BlockVector** SlotBlockStorageEnd(NativeSlotBlock* block)
    {
        return (BlockVector**)((IntPtr)block + 8);
    }
    /// <summary>
    /// Gives the same result as SlotBlockStorageEnd: the offset 8 word holding the end of allocated
    /// storage.
    /// </summary>
    internal unsafe static BlockVector** SlotBlockStorageEndRef(NativeSlotBlock* block)
    {
        return (BlockVector**)((IntPtr)block + 8);
    }
    /// <summary>
    /// Returns the address of the word at offset 4, which marks one past the last element in use;
    /// element count is the distance from the first word divided by 12.
    /// </summary>
    internal unsafe static BlockVector** SlotBlockLast(NativeSlotBlock* block)
    {
        return (BlockVector**)((IntPtr)block + 4);
    }
    /// <summary>
    /// The start pointer sits at offset 0, so the block's own address doubles as the address of its
    /// first-element word.
    /// </summary>
    internal unsafe static BlockVector** SlotBlockFirst(NativeSlotBlock* block)
    {
        return (BlockVector**)block;
    }
    /// <summary>
    /// Reinterprets the block as a slot view at the same address; no memory is copied or touched.
    /// </summary>
    internal unsafe static NativeSlotView* SlotBlockAsView(NativeSlotBlock* block)
    {
        return (NativeSlotView*)block;
    }
    /// <summary>
    /// Intentionally does nothing; callers that expect a cleanup step for this block type get an
    /// empty one.
    /// </summary>
    internal unsafe static void NoOpSlotBlock(NativeSlotBlock* block)
    {
    }
    /// <summary>
    /// Runs b on every 12-byte BlockVector in the half-open range [first, last). The range argument
    /// is never read. last must be reachable from first in whole 12-byte steps, or the loop walks
    /// past last without stopping.
    /// </summary>
    internal unsafe static void DestroyBucketRange(BucketRange* range, BlockVector* first, BlockVector* last)
    {
        BlockVector* start = first;
        // An empty range (first equal to last) skips the do-while, which would otherwise call b
        // once even with nothing to destroy.
        if (first != last)
        {
            BlockVector* current = start;
            do
            {
                b(current);
                // Advances by raw bytes rather than typed pointer arithmetic, so the step stays
                // exactly 12 whatever size BlockVector is declared with.
                current = (BlockVector*)((IntPtr)current + 12);
            }
            while (current != last);
        }
    }
    /// <summary>
    /// Capacity comes from the end-of-storage word minus the start word, divided by 12. For start
    /// 0x1000 and end 0x1030 this gives 48 / 12 = 4 slots, whether or not they are in use.
    /// </summary>
    internal unsafe static uint BucketCapacity(BucketRange* range)
    {
        return (uint)((*(int*)((IntPtr)range + 8) - *(int*)range) / 12);
    }
    /// <summary>
    /// Reinterprets the block as a view at the same address, with no copying.
    /// </summary>
    internal unsafe static NativeStoreViewB* StoreBlockBAsView(NativeStoreBlockB* block)
    {
        return (NativeStoreViewB*)block;
    }
    /// <summary>
    /// Buffer24Start uses the same three-word header over 56-byte NativeItem elements; this returns
    /// the address of its end-of-storage word at offset 8.
    /// </summary>
    internal unsafe static NativeItem** Buffer24StartStorageEnd(Buffer24Start* buffer)
    {
        return (NativeItem**)((IntPtr)buffer + 8);
    }
    internal unsafe static NativeItem** Buffer24StartStorageEndRef(Buffer24Start* buffer)
    {
        return (NativeItem**)((IntPtr)buffer + 8);
    }
    /// <summary>
    /// Address of the offset 4 word, one past the last NativeItem in use.
    /// </summary>
    internal unsafe static NativeItem** Buffer24StartLast(Buffer24Start* buffer)
    {
        return (NativeItem**)((IntPtr)buffer + 4);
    }
    /// <summary>
    /// Address of the start word, which is the buffer's own address.
    /// </summary>
    internal unsafe static NativeItem** Buffer24StartFirst(Buffer24Start* buffer)
    {
        return (NativeItem**)buffer;
    }
    internal unsafe static NativeItemView* Buffer24StartAsItemView(Buffer24Start* buffer)
    {
        return (NativeItemView*)buffer;
    }
    /// <summary>
    /// Empty on purpose, like the other no-op helpers for header types.
    /// </summary>
    internal unsafe static void NoOpBuffer24Start(Buffer24Start* buffer)
    {
    }
    /// <summary>
    /// Same-address reinterpretation of an index block as its index view.
    /// </summary>
    internal unsafe static NativeIndexView* IndexBlockAsIndexView(NativeIndexBlock* block)
    {
        return (NativeIndexView*)block;
    }
    /// <summary>
    /// Buffer24End holds 44-byte NativeIndexItem elements under the shared header; this returns the
    /// offset 8 end-of-storage word.
    /// </summary>
    internal unsafe static NativeIndexItem** Buffer24EndStorageEnd(Buffer24End* buffer)
    {
        return (NativeIndexItem**)((IntPtr)buffer + 8);
    }
    internal unsafe static NativeIndexItem** Buffer24EndStorageEndRef(Buffer24End* buffer)
    {
        return (NativeIndexItem**)((IntPtr)buffer + 8);
    }
    /// <summary>
    /// Address of the offset 4 word marking one past the last index item in use.
    /// </summary>
    internal unsafe static NativeIndexItem** Buffer24EndLast(Buffer24End* buffer)
    {
        return (NativeIndexItem**)((IntPtr)buffer + 4);
    }
    /// <summary>
    /// Start word address, identical to the buffer address.
    /// </summary>
    internal unsafe static NativeIndexItem** Buffer24EndFirst(Buffer24End* buffer)
    {
        return (NativeIndexItem**)buffer;
    }
    internal unsafe static NativeIndexListView* Buffer24EndAsListView(Buffer24End* buffer)
    {
        return (NativeIndexListView*)buffer;
    }
    internal unsafe static void NoOpBuffer24End(Buffer24End* buffer)
    {
    }
    /// <summary>
    /// Reinterprets the record block as a list view at the same address.
    /// </summary>
    internal unsafe static NativeRecordListView* RecordBlockBAsListView(NativeRecordBlockB* block)
    {
        return (NativeRecordListView*)block;
    }
    /// <summary>
    /// Address of the end-of-storage word at offset 8 of a 12-byte NativeRecord array.
    /// </summary>
    internal unsafe static NativeRecord** RecordBlockStorageEnd(NativeRecordBlock* block)
    {
        return (NativeRecord**)((IntPtr)block + 8);
    }
    internal unsafe static NativeRecord** RecordBlockStorageEndRef(NativeRecordBlock* block)
    {
        return (NativeRecord**)((IntPtr)block + 8);
    }
    /// <summary>
    /// Address of the offset 4 one-past-last word of the record array.
    /// </summary>
    internal unsafe static NativeRecord** RecordBlockLast(NativeRecordBlock* block)
    {
        return (NativeRecord**)((IntPtr)block + 4);
    }
    /// <summary>
    /// Start word of the record array; it is the block's own address.
    /// </summary>
    internal unsafe static NativeRecord** RecordBlockFirst(NativeRecordBlock* block)
    {
        return (NativeRecord**)block;
    }
    internal unsafe static NativeRecordView* RecordBlockAsRecordView(NativeRecordBlock* block)
    {
        return (NativeRecordView*)block;
    }
    internal unsafe static void NoOpRecordBlock(NativeRecordBlock* block)
    {
    }
    /// <summary>
    /// Calls b on every NativeRecord in [first, last), stepping 12 bytes. The list argument is not
    /// used, and an empty range does nothing.
    /// </summary>
    internal unsafe static void DestroyRecordRange(NativeRecordList* list, NativeRecord* first, NativeRecord* last)
    {
        NativeRecord* start = first;
        if (first != last)
        {
            NativeRecord* current = start;
            do
            {
                b(current);
                // Fixed 12-byte stride; it must match the stride used by RecordListCount and by
                // AllocateNativeRecords, or destruction and counting will fall out of step.
                current = (NativeRecord*)((IntPtr)current + 12);
            }
            while (current != last);
        }
    }
    /// <summary>
    /// Slots allocated for records, (end - start) / 12. This includes unused slots past the last
    /// element.
    /// </summary>
    internal unsafe static uint RecordListCapacity(NativeRecordList* list)
    {
        return (uint)((*(int*)((IntPtr)list + 8) - *(int*)list) / 12);
    }
    internal unsafe static NativeEntryView* EntryBlockAsEntryView(NativeEntryBlock* block)
    {
        return (NativeEntryView*)block;
    }
    /// <summary>
    /// Returns the offset 8 end-of-storage word of a 12-byte NativeEntry array held by
    /// NativeEntryBlockB.
    /// </summary>
    internal unsafe static NativeEntry** EntryBlockBStorageEnd(NativeEntryBlockB* block)
    {
        return (NativeEntry**)((IntPtr)block + 8);
    }
    internal unsafe static NativeEntry** EntryBlockBStorageEndRef(NativeEntryBlockB* block)
    {
        return (NativeEntry**)((IntPtr)block + 8);
    }
    /// <summary>
    /// Offset 4 word, one past the last NativeEntry in use.
    /// </summary>
    internal unsafe static NativeEntry** EntryBlockBLast(NativeEntryBlockB* block)
    {
        return (NativeEntry**)((IntPtr)block + 4);
    }
    /// <summary>
    /// Start word, located at the block's own address.
    /// </summary>
    internal unsafe static NativeEntry** EntryBlockBFirst(NativeEntryBlockB* block)
    {
        return (NativeEntry**)block;
    }
    internal unsafe static NativeEntryListView* EntryBlockBAsListView(NativeEntryBlockB* block)
    {
        return (NativeEntryListView*)block;
    }
    internal unsafe static void NoOpEntryBlockB(NativeEntryBlockB* block)
    {
    }
    /// <summary>
    /// Destroys each 12-byte NativeEntry in [first, last) through b and leaves the storage
    /// allocated. An empty range is a no-op.
    /// </summary>
    internal unsafe static void DestroyEntryRange(NativeEntryList* list, NativeEntry* first, NativeEntry* last)
    {
        NativeEntry* start = first;
        if (first != last)
        {
            NativeEntry* current = start;
            do
            {
                b(current);
                current = (NativeEntry*)((IntPtr)current + 12);
            }
            while (current != last);
        }
    }
    /// <summary>
    /// Allocated entry slots: end-of-storage minus start, divided by 12.
    /// </summary>
    internal unsafe static uint EntryListCapacity(NativeEntryList* list)
    {
        return (uint)((*(int*)((IntPtr)list + 8) - *(int*)list) / 12);
    }
    /// <summary>
    /// Hands the whole item range to a, with the record reinterpreted as the store view that owns
    /// the items; no per-item loop runs here.
    /// </summary>
    internal unsafe static void DestroyRecordItems(NativeRecord* record, NativeItem* first, NativeItem* last)
    {
        a(first, last, (NativeStoreViewB*)record);
    }
    /// <summary>
    /// A NativeRecord is itself a three-word header over 56-byte NativeItem elements. For start
    /// 0x2000 and end 0x20E0 the capacity is 224 / 56 = 4 items.
    /// </summary>
    internal unsafe static uint RecordItemCapacity(NativeRecord* record)
    {
        return (uint)((*(int*)((IntPtr)record + 8) - *(int*)record) / 56);
    }
    /// <summary>
    /// Index items are given no per-element teardown here, whereas record and entry ranges call b
    /// on each element.
    /// </summary>
    internal unsafe static void DestroyEntryItems(NativeEntry* entry, NativeIndexItem* first, NativeIndexItem* last)
    {
    }
    /// <summary>
    /// A NativeEntry heads a 44-byte NativeIndexItem array; capacity is (end - start) / 44, for
    /// example 132 bytes gives 3 items.
    /// </summary>
    internal unsafe static uint EntryItemCapacity(NativeEntry* entry)
    {
        return (uint)((*(int*)((IntPtr)entry + 8) - *(int*)entry) / 44);
    }
    /// <summary>
    /// Same-address reinterpretation; the store block's header is read as a slot view.
    /// </summary>
    internal unsafe static NativeSlotView* StoreBlockAsSlotView(NativeStoreBlock* block)
    {
        return (NativeSlotView*)block;
    }
    internal unsafe static BlockVector** SlotBlockFirstRef(NativeSlotBlock* block)
    {
        return (BlockVector**)block;
    }
    internal unsafe static NativeSlotView* SlotBlockAsViewRef(NativeSlotBlock* block)
    {
        return (NativeSlotView*)block;
    }
    internal unsafe static NativeItemView* StoreBlockBAsItemView(NativeStoreBlockB* block)
    {
        return (NativeItemView*)block;
    }
    internal unsafe static NativeItem** Buffer24StartFirstRef(Buffer24Start* buffer)
    {
        return (NativeItem**)buffer;
    }
    internal unsafe static NativeItemView* Buffer24StartAsItemViewRef(Buffer24Start* buffer)
    {
        return (NativeItemView*)buffer;
    }
    internal unsafe static NativeIndexListView* IndexBlockAsListView(NativeIndexBlock* block)
    {
        return (NativeIndexListView*)block;
    }
    internal unsafe static NativeIndexItem** Buffer24EndFirstRef(Buffer24End* buffer)
    {
        return (NativeIndexItem**)buffer;
    }
    internal unsafe static NativeIndexListView* Buffer24EndAsListViewRef(Buffer24End* buffer)
    {
        return (NativeIndexListView*)buffer;
    }
    internal unsafe static NativeRecordView* RecordBlockBAsRecordView(NativeRecordBlockB* block)
    {
        return (NativeRecordView*)block;
    }
    internal unsafe static NativeRecord** RecordBlockFirstRef(NativeRecordBlock* block)
    {
        return (NativeRecord**)block;
    }
    internal unsafe static NativeRecordView* RecordBlockAsRecordViewRef(NativeRecordBlock* block)
    {
        return (NativeRecordView*)block;
    }
    internal unsafe static NativeEntryListView* EntryBlockAsListView(NativeEntryBlock* block)
    {
        return (NativeEntryListView*)block;
    }
    internal unsafe static NativeEntry** EntryBlockBFirstRef(NativeEntryBlockB* block)
    {
        return (NativeEntry**)block;
    }
    internal unsafe static NativeEntryListView* EntryBlockBAsListViewRef(NativeEntryBlockB* block)
    {
        return (NativeEntryListView*)block;
    }
    internal unsafe static NativeSlotView* StoreBlockAsSlotViewRef(NativeStoreBlock* block)
    {
        return (NativeSlotView*)block;
    }
    internal unsafe static NativeItemView* StoreBlockBAsItemViewRef(NativeStoreBlockB* block)
    {
        return (NativeItemView*)block;
    }
    internal unsafe static NativeIndexListView* IndexBlockAsListViewRef(NativeIndexBlock* block)
    {
        return (NativeIndexListView*)block;
    }
    internal unsafe static NativeRecordView* RecordBlockBAsRecordViewRef(NativeRecordBlockB* block)
    {
        return (NativeRecordView*)block;
    }
    internal unsafe static NativeEntryListView* EntryBlockAsListViewRef(NativeEntryBlock* block)
    {
        return (NativeEntryListView*)block;
    }
    /// <summary>
    /// Copies three consecutive floats from vector into bytes 4 through 15 of the entry. The word
    /// at offset 0 is left alone.
    /// </summary>
    internal unsafe static void SetEntryFirstVector(BlockEntry* entry, Vector33* vector)
    {
        *(float*)((IntPtr)entry + 4) = *(float*)vector;
        *(float*)((IntPtr)entry + 4 + 4) = *(float*)((IntPtr)vector + 4);
        *(float*)((IntPtr)entry + 4 + 8) = *(float*)((IntPtr)vector + 8);
    }
    /// <summary>
    /// Copies three floats into bytes 16 through 27, directly after the first vector, so the two
    /// setters never overlap.
    /// </summary>
    internal unsafe static void SetEntrySecondVector(BlockEntry* entry, Vector33* vector)
    {
        *(float*)((IntPtr)entry + 16) = *(float*)vector;
        *(float*)((IntPtr)entry + 16 + 4) = *(float*)((IntPtr)vector + 4);
        *(float*)((IntPtr)entry + 16 + 8) = *(float*)((IntPtr)vector + 8);
    }
    /// <summary>
    /// Returns the argument unchanged, standing in where an address-of step is expected.
    /// </summary>
    internal unsafe static BlockVector* BlockVectorIdentity(BlockVector* block)
    {
        return block;
    }
    internal unsafe static BlockVector* BlockVectorIdentityAlt(BlockVector* block)
    {
        return block;
    }
    /// <summary>
    /// Forwards the range to the two-argument b overload; the range header is not used.
    /// </summary>
    internal unsafe static void ReleaseBlockVectors(ByteRange* range, BlockVector* first, BlockVector* last)
    {
        b(first, last);
    }
    internal unsafe static NativeRecord* NativeRecordIdentity(NativeRecord* record)
    {
        return record;
    }
    internal unsafe static NativeRecord* NativeRecordIdentityAlt(NativeRecord* record)
    {
        return record;
    }
    /// <summary>
    /// Passes the record range to the two-argument a; the view argument is not read.
    /// </summary>
    internal unsafe static void ReleaseRecords(NativeRecordListView* view, NativeRecord* first, NativeRecord* last)
    {
        a(first, last);
    }
    internal unsafe static NativeEntry* NativeEntryIdentity(NativeEntry* entry)
    {
        return entry;
    }
    internal unsafe static NativeEntry* NativeEntryIdentityAlt(NativeEntry* entry)
    {
        return entry;
    }
    /// <summary>
    /// Passes the entry range to the two-argument a; the view argument is not read.
    /// </summary>
    internal unsafe static void ReleaseEntries(NativeEntryView* view, NativeEntry* first, NativeEntry* last)
    {
        a(first, last);
    }
    internal unsafe static NativeItem* NativeItemIdentity(NativeItem* item)
    {
        return item;
    }
    internal unsafe static NativeItem* NativeItemIdentityAlt(NativeItem* item)
    {
        return item;
    }
    internal unsafe static NativeIndexItem* NativeIndexItemIdentity(NativeIndexItem* item)
    {
        return item;
    }
    internal unsafe static NativeIndexItem* NativeIndexItemIdentityAlt(NativeIndexItem* item)
    {
        return item;
    }
    internal unsafe static Bounds3* BoundsIdentity(Bounds3* bounds)
    {
        return bounds;
    }
    /// <summary>
    /// Forwards first and last to CopyVector6; the handle argument is not read.
    /// </summary>
    internal unsafe static void ReleaseBoundsRange(BufferHandle2* handle, Bounds3* first, Bounds3* last)
    {
        CopyVector6(first, last);
    }
    /// <summary>
    /// Copies or relocates [first, last) to dest through a, with the list reinterpreted as its
    /// allocator, and returns what a returns.
    /// </summary>
    internal unsafe static Group* CopyGroupRange(GroupList* list, Group* first, Group* last, Group* dest)
    {
        return a(first, last, dest, (NativeListAllocator*)list);
    }
    /// <summary>
    /// Zeroes the three header words and returns target so the call can be chained. The tag
    /// argument only selects this overload and is never read.
    /// </summary>
    internal unsafe static NativeListInit* ClearNativeListInit(NativeListInit* target, InitTag tag)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    /// <summary>
    /// Same three-word zeroing as the list initializer; the tag is not read.
    /// </summary>
    internal unsafe static NativeSetInit* ClearNativeSetInit(NativeSetInit* target, InitTag tag)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    internal unsafe static NativeMapInit* ClearNativeMapInit(NativeMapInit* target, InitTag tag)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    /// <summary>
    /// Resets a store block to the empty state of null start, last and end.
    /// </summary>
    internal unsafe static NativeStoreBlock* ClearNativeStoreBlock(NativeStoreBlock* target, InitTag tag)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    internal unsafe static NativeStoreBlockB* ClearNativeStoreBlockB(NativeStoreBlockB* target, InitTag tag)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    internal unsafe static NativeIndexBlock* ClearNativeIndexBlock(NativeIndexBlock* target, InitTag tag)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    internal unsafe static NativeQueueInit* ClearNativeQueueInit(NativeQueueInit* target, InitTag tag)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    internal unsafe static NativeRecordBlockB* ClearNativeRecordBlockB(NativeRecordBlockB* target, InitTag tag)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    internal unsafe static NativeEntryBlock* ClearNativeEntryBlock(NativeEntryBlock* target, InitTag tag)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    /// <summary>
    /// Same loop as DestroyBucketRange with the arguments reordered: b is called on each 12-byte
    /// BlockVector from first up to last. The range argument is unused, and first equal to last
    /// does nothing.
    /// </summary>
    internal unsafe static void DestroyBlockVectorRange(BlockVector* first, BlockVector* last, ByteRange* range)
    {
        if (first != last)
        {
            do
            {
                b(first);
                first = (BlockVector*)((IntPtr)first + 12);
            }
            while (first != last);
        }
    }
    /// <summary>
    /// Calls b on each 12-byte NativeRecord in [first, last); the view is not read.
    /// </summary>
    internal unsafe static void DestroyNativeRecordRange(NativeRecord* first, NativeRecord* last, NativeRecordListView* view)
    {
        if (first != last)
        {
            do
            {
                b(first);
                first = (NativeRecord*)((IntPtr)first + 12);
            }
            while (first != last);
        }
    }
    /// <summary>
    /// Calls b on each 12-byte NativeEntry in [first, last); the view is not read.
    /// </summary>
    internal unsafe static void DestroyNativeEntryRange(NativeEntry* first, NativeEntry* last, NativeEntryView* view)
    {
        if (first != last)
        {
            do
            {
                b(first);
                first = (NativeEntry*)((IntPtr)first + 12);
            }
            while (first != last);
        }
    }
    /// <summary>
    /// Leaves the index item range untouched, as DestroyEntryItems does.
    /// </summary>
    internal unsafe static void DestroyNativeIndexItemRange(NativeIndexItem* first, NativeIndexItem* last, NativeIndexView* view)
    {
    }
    /// <summary>
    /// Zeroes the three leading words and returns target, giving a header with no storage.
    /// </summary>
    internal unsafe static NativeCounterA* ClearNativeCounterA(NativeCounterA* target)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    internal unsafe static CellStorageView* ClearCellStorageView(CellStorageView* target)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    internal unsafe static ChunkStorageView* ClearChunkStorageView(ChunkStorageView* target)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    internal unsafe static NativeSlotView* ClearNativeSlotView(NativeSlotView* target)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    /// <summary>
    /// Picks a new capacity in BlockVector slots that is at least required. Normally the current
    /// capacity grows by half: 10 becomes 15, and if required is 20 the answer is 20. When growing
    /// by half would pass 357913941, the largest 12-byte count that fits in 32 bits, required is
    /// returned as is.
    /// </summary>
    internal unsafe static uint BucketGrowCapacity(BucketRange* range, uint required)
    {
        // Capacity is based on the end-of-storage word, not the element count, so growth scales
        // with what is already allocated.
        uint num = (uint)((*(int*)((IntPtr)range + 8) - *(int*)range) / 12);
        uint num2 = num >> 1;
        uint result;
        // Written as num > max - num/2 so the test itself cannot overflow; computing num + num/2
        // first could wrap for large num.
        if (num > 357913941u - num2)
        {
            result = required;
        }
        else
        {
            // With capacity 0 this is 0, so an empty range always grows to exactly required.
            uint num3 = num2 + num;
            if (num3 >= required)
            {
                result = num3;
            }
            else
            {
                result = required;
            }
        }
        return result;
    }
    /// <summary>
    /// Moves or copies [first, last) into dest through b, using the range as its byte-range
    /// allocator; the result of b is dropped.
    /// </summary>
    internal unsafe static void RelocateBlockVectors(BucketRange* range, BlockVector* first, BlockVector* last, BlockVector* dest)
    {
        b(first, last, dest, (ByteRange*)range);
    }
    /// <summary>
    /// Same call as RelocateBlockVectors but returns b's result, which callers can use as the new
    /// end of the moved elements.
    /// </summary>
    internal unsafe static BlockVector* RelocateBlockVectorsResult(BucketRange* range, BlockVector* first, BlockVector* last, BlockVector* dest)
    {
        return b(first, last, dest, (ByteRange*)range);
    }
    /// <summary>
    /// Fixed limit of 357913941 elements, because 357913941 * 12 = 4294967292 is the largest
    /// multiple of 12 that fits in an unsigned 32-bit size.
    /// </summary>
    internal unsafe static uint BucketMaxCount(BucketRange* range)
    {
        return 357913941u;
    }
    /// <summary>
    /// Elements in use, (last - start) / 12. For start 0x1000 and last 0x1024 it gives 36 / 12 = 3.
    /// </summary>
    internal unsafe static uint BucketCount(BucketRange* range)
    {
        return (uint)((*(int*)((IntPtr)range + 4) - *(int*)range) / 12);
    }
    /// <summary>
    /// Gets raw storage for count 12-byte elements, picking the routine by byte size. A count of
    /// 342 needs 4104 bytes and goes to AllocateAligned, while 300 needs 3600 bytes and goes to
    /// due.
    /// </summary>
    internal unsafe static BlockVector* AllocateBlockVectors(ByteRange* range, uint count)
    {
        uint num = count * 12u;
        void* memory;
        // Above the limit, count * 12 would wrap, so the size is replaced with the largest uint
        // value rather than a wrapped small number.
        if (357913941u < count)
        {
            num = 4294967295u;
            memory = AllocateAligned(num);
        }
        else
        {
            // Requests of 4096 bytes or more always take the AllocateAligned path.
            if (num >= 4096u)
            {
                memory = AllocateAligned(num);
            }
            else
            {
                // A zero count allocates nothing and yields null, matching the all-zero empty
                // header.
                if (num != 0u)
                {
                    memory = due(num);
                }
                else
                {
                    memory = null;
                }
            }
        }
        return (BlockVector*)memory;
    }
    internal unsafe static ByteRange* ByteRangeIdentity(ByteRange* range)
    {
        return range;
    }
    internal unsafe static NativeItemView* ClearNativeItemView(NativeItemView* target)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    internal unsafe static NativeIndexListView* ClearNativeIndexListView(NativeIndexListView* target)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    internal unsafe static NativeCounterD* ClearNativeCounterD(NativeCounterD* target)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    internal unsafe static NativeRecordView* ClearNativeRecordView(NativeRecordView* target)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    /// <summary>
    /// Record list growth follows the same rule as BucketGrowCapacity: add half the current 12-byte
    /// capacity, but fall back to required if that would pass 357913941 or would still be too
    /// small.
    /// </summary>
    internal unsafe static uint RecordListGrowCapacity(NativeRecordList* list, uint required)
    {
        uint num = (uint)((*(int*)((IntPtr)list + 8) - *(int*)list) / 12);
        uint num2 = num >> 1;
        uint result;
        if (num > 357913941u - num2)
        {
            result = required;
        }
        else
        {
            uint num3 = num2 + num;
            if (num3 >= required)
            {
                result = num3;
            }
            else
            {
                result = required;
            }
        }
        return result;
    }
    /// <summary>
    /// Transfers records [first, last) to dest via a, with the list used as its view; the result is
    /// dropped.
    /// </summary>
    internal unsafe static void RelocateRecords(NativeRecordList* list, NativeRecord* first, NativeRecord* last, NativeRecord* dest)
    {
        a(first, last, dest, (NativeRecordListView*)list);
    }
    /// <summary>
    /// Same transfer as RelocateRecords, returning a's result.
    /// </summary>
    internal unsafe static NativeRecord* RelocateRecordsResult(NativeRecordList* list, NativeRecord* first, NativeRecord* last, NativeRecord* dest)
    {
        return a(first, last, dest, (NativeRecordListView*)list);
    }
    internal unsafe static uint RecordListMaxCount(NativeRecordList* list)
    {
        return 357913941u;
    }
    /// <summary>
    /// Records in use, (last - start) / 12.
    /// </summary>
    internal unsafe static uint RecordListCount(NativeRecordList* list)
    {
        return (uint)((*(int*)((IntPtr)list + 4) - *(int*)list) / 12);
    }
    /// <summary>
    /// Allocates for count 12-byte records using the 4096-byte split and the over-limit guard of
    /// AllocateBlockVectors; the view is not read.
    /// </summary>
    internal unsafe static NativeRecord* AllocateNativeRecords(NativeRecordListView* view, uint count)
    {
        uint num = count * 12u;
        void* memory;
        if (357913941u < count)
        {
            num = 4294967295u;
            memory = AllocateAligned(num);
        }
        else
        {
            if (num >= 4096u)
            {
                memory = AllocateAligned(num);
            }
            else
            {
                if (num != 0u)
                {
                    memory = due(num);
                }
                else
                {
                    memory = null;
                }
            }
        }
        return (NativeRecord*)memory;
    }
    internal unsafe static NativeRecordListView* RecordListViewIdentity(NativeRecordListView* view)
    {
        return view;
    }
    internal unsafe static NativeEntryListView* ClearNativeEntryListView(NativeEntryListView* target)
    {
        *(int*)target = 0;
        *(int*)((IntPtr)target + 4) = 0;
        *(int*)((IntPtr)target + 8) = 0;
        return target;
    }
    /// <summary>
    /// Entry list growth: 1.5 times the current 12-byte capacity, or required when that is larger
    /// or when growth would pass 357913941.
    /// </summary>
    internal unsafe static uint EntryListGrowCapacity(NativeEntryList* list, uint required)
    {
        uint num = (uint)((*(int*)((IntPtr)list + 8) - *(int*)list) / 12);
        uint num2 = num >> 1;
        uint result;
        if (num > 357913941u - num2)
        {
            result = required;
        }
        else
        {
            uint num3 = num2 + num;
            if (num3 >= required)
            {
                result = num3;
            }
            else
            {
                result = required;
            }
        }
        return result;
    }
    /// <summary>
    /// Transfers entries [first, last) to dest via a, with the list cast to its entry view; the
    /// result is dropped.
    /// </summary>
    internal unsafe static void RelocateEntries(NativeEntryList* list, NativeEntry* first, NativeEntry* last, NativeEntry* dest)
    {
        a(first, last, dest, (NativeEntryView*)list);
    }
    internal unsafe static NativeEntry* RelocateEntriesResult(NativeEntryList* list, NativeEntry* first, NativeEntry* last, NativeEntry* dest)
    {
        return a(first, last, dest, (NativeEntryView*)list);
    }
    internal unsafe static uint EntryListMaxCount(NativeEntryList* list)
    {
        return 357913941u;
    }
    /// <summary>
    /// Entries in use, (last - start) / 12.
    /// </summary>
    internal unsafe static uint EntryListCount(NativeEntryList* list)
    {
        return (uint)((*(int*)((IntPtr)list + 4) - *(int*)list) / 12);
    }
    /// <summary>
    /// Allocates for count 12-byte entries with the same size thresholds as the other 12-byte
    /// allocators.
    /// </summary>
    internal unsafe static NativeEntry* AllocateNativeEntries(NativeEntryView* view, uint count)
    {
        uint num = count * 12u;
        void* memory;
        if (357913941u < count)
        {
            num = 4294967295u;
            memory = AllocateAligned(num);
        }
        else
        {
            if (num >= 4096u)
            {
                memory = AllocateAligned(num);
            }
            else
            {
                if (num != 0u)
                {
                    memory = due(num);
                }
                else
                {
                    memory = null;
                }
            }
        }
        return (NativeEntry*)memory;
    }
    internal unsafe static NativeEntryView* EntryViewIdentity(NativeEntryView* view)
    {
        return view;
    }
    /// <summary>
    /// Picks a new item capacity for a record, working in 56-byte units. Capacity 4 grows to 6; if
    /// 9 items are required the answer is 9.
    /// </summary>
    internal unsafe static uint RecordGrowCapacity(NativeRecord* record, uint required)
    {
        uint num = (uint)((*(int*)((IntPtr)record + 8) - *(int*)record) / 56);
        uint num2 = num >> 1;
        uint result;
        // 76695844 is the largest count whose byte size fits in 32 bits (76695844 * 56 =
        // 4294967264), so growth stops at that bound and falls back to required.
        if (num > 76695844u - num2)
        {
            result = required;
        }
        else
        {
            uint num3 = num2 + num;
            if (num3 >= required)
            {
                result = num3;
            }
            else
            {
                result = required;
            }
        }
        return result;
    }
    /// <summary>
    /// Copies items [first, last) to dest through a, treating the record as the owning store view.
    /// </summary>
    internal unsafe static void CopyRecordItems(NativeRecord* record, NativeItem* first, NativeItem* last, NativeItem* dest)
    {
        a(first, last, dest, (NativeStoreViewB*)record);
    }
    /// <summary>
    /// Moves items through b instead of a and returns its result.
    /// </summary>
    internal unsafe static NativeItem* MoveRecordItems(NativeRecord* record, NativeItem* first, NativeItem* last, NativeItem* dest)
    {
        return b(first, last, dest, (NativeStoreViewB*)record);
    }
    internal unsafe static uint RecordMaxItemCount(NativeRecord* record)
    {
        return 76695844u;
    }
    /// <summary>
    /// Items in use in a record, (last - start) / 56. A 168-byte span holds 3 items.
    /// </summary>
    internal unsafe static uint RecordItemCount(NativeRecord* record)
    {
        return (uint)((*(int*)((IntPtr)record + 4) - *(int*)record) / 56);
    }
    /// <summary>
    /// Allocates count 56-byte items. At 73 items the size is 4088 bytes and goes to due; at 74 it
    /// is 4144 bytes and goes to AllocateAligned.
    /// </summary>
    internal unsafe static NativeItem* AllocateNativeItems(NativeStoreViewB* view, uint count)
    {
        uint num = count * 56u;
        void* memory;
        // Counts past 76695844 would wrap count * 56, so the size is forced to the largest uint
        // value instead.
        if (76695844u < count)
        {
            num = 4294967295u;
            memory = AllocateAligned(num);
        }
        else
        {
            if (num >= 4096u)
            {
                memory = AllocateAligned(num);
            }
            else
            {
                if (num != 0u)
                {
                    memory = due(num);
                }
                else
                {
                    memory = null;
                }
            }
        }
        return (NativeItem*)memory;
    }
    internal unsafe static NativeStoreViewB* StoreViewIdentity(NativeStoreViewB* view)
    {
        return view;
    }
    /// <summary>
    /// Index item growth for an entry in 44-byte units. The cap is 97612893, since 97612893 * 44 =
    /// 4294967292 fits in 32 bits; past that point the required count is returned unchanged.
    /// </summary>
    internal unsafe static uint EntryGrowCapacity(NativeEntry* entry, uint required)
    {
        uint num = (uint)((*(int*)((IntPtr)entry + 8) - *(int*)entry) / 44);
        uint num2 = num >> 1;
        uint result;
        if (num > 97612893u - num2)
        {
            result = required;
        }
        else
        {
            uint num3 = num2 + num;
            if (num3 >= required)
            {
                result = num3;
            }
            else
            {
                result = required;
            }
        }
        return result;
    }
    /// <summary>
    /// Moves index items through MoveIndexItems with the entry reinterpreted as the index view; the
    /// result is dropped.
    /// </summary>
    internal unsafe static void MoveEntryItems(NativeEntry* entry, NativeIndexItem* first, NativeIndexItem* last, NativeIndexItem* dest)
    {
        MoveIndexItems(first, last, dest, (NativeIndexView*)entry);
    }
    internal unsafe static NativeIndexItem* MoveEntryItemsResult(NativeEntry* entry, NativeIndexItem* first, NativeIndexItem* last, NativeIndexItem* dest)
    {
        return MoveIndexItems(first, last, dest, (NativeIndexView*)entry);
    }
    internal unsafe static uint EntryMaxItemCount(NativeEntry* entry)
    {
        return 97612893u;
    }
    /// <summary>
    /// Index items in use, (last - start) / 44.
    /// </summary>
    internal unsafe static uint EntryItemCount(NativeEntry* entry)
    {
        return (uint)((*(int*)((IntPtr)entry + 4) - *(int*)entry) / 44);
    }
    /// <summary>
    /// Allocates count 44-byte index items. 93 items (4092 bytes) go to due, while 94 items (4136
    /// bytes) go to AllocateAligned.
    /// </summary>
    internal unsafe static NativeIndexItem* AllocateNativeIndexItems(NativeIndexView* view, uint count)
    {
        uint num = count * 44u;
        void* memory;
        if (97612893u < count)
        {
            num = 4294967295u;
            memory = AllocateAligned(num);
        }
        else
        {
            if (num >= 4096u)
            {
                memory = AllocateAligned(num);
            }
            else
            {
                if (num != 0u)
                {
                    memory = due(num);
                }
                else
                {
                    memory = null;
                }
            }
        }
        return (NativeIndexItem*)memory;
    }
    internal unsafe static NativeIndexView* IndexViewIdentity(NativeIndexView* view)
    {
        return view;
    }
    /// <summary>
    /// Copies Bounds3 values [first, last) to dest through a, with the list cast to a buffer
    /// handle, and returns a's result.
    /// </summary>
    internal unsafe static Bounds3* CopyBoundsRange(BlockList* list, Bounds3* first, Bounds3* last, Bounds3* dest)
    {
        return a(first, last, dest, (BufferHandle2*)list);
    }
    internal unsafe static BufferHandle2* BufferHandleIdentity(BufferHandle2* handle)
    {
        return handle;
    }
    internal unsafe static BufferView2* BufferViewIdentity(BufferView2* view)
    {
        return view;
    }
    internal unsafe static BufferCursor2* BufferCursorIdentity(BufferCursor2* cursor)
    {
        return cursor;
    }
    internal unsafe static NativeCellList* CellListIdentity(NativeCellList* list)
    {
        return list;
    }
    /// <summary>
    /// Shares the 12-byte element limit of 357913941.
    /// </summary>
    internal unsafe static uint ByteRangeMaxCount(ByteRange* range)
    {
        return 357913941u;
    }
    internal unsafe static ByteRange* SlotBlockAsByteRange(NativeSlotBlock* block)
    {
        return (ByteRange*)block;
    }
    /// <summary>
    /// The allocator argument is accepted but not passed on; the call is identical to
    /// RelocateBlockVectors.
    /// </summary>
    internal unsafe static void RelocateBlockVectorsWithAllocator(BucketRange* range, BlockVector* first, BlockVector* last, BlockVector* dest, Allocator allocator)
    {
        b(first, last, dest, (ByteRange*)range);
    }
    /// <summary>
    /// Always returns the first argument; other is not read.
    /// </summary>
    internal unsafe static NativeStoreViewB* SelectStoreView(NativeStoreViewB* view, NativeStoreViewB* other)
    {
        return view;
    }
    internal unsafe static uint StoreViewMaxCount(NativeStoreViewB* view)
    {
        return 76695844u;
    }
    internal unsafe static NativeStoreViewB* Buffer24StartAsStoreView(Buffer24Start* buffer)
    {
        return (NativeStoreViewB*)buffer;
    }
    /// <summary>
    /// Returns view; other is ignored.
    /// </summary>
    internal unsafe static NativeIndexView* SelectIndexView(NativeIndexView* view, NativeIndexView* other)
    {
        return view;
    }
    internal unsafe static uint IndexViewMaxCount(NativeIndexView* view)
    {
        return 97612893u;
    }
    internal unsafe static NativeIndexView* Buffer24EndAsIndexView(Buffer24End* buffer)
    {
        return (NativeIndexView*)buffer;
    }
    internal unsafe static uint RecordListViewMaxCount(NativeRecordListView* view)
    {
        return 357913941u;
    }
    internal unsafe static NativeRecordListView* RecordBlockAsListView(NativeRecordBlock* block)
    {
        return (NativeRecordListView*)block;
    }
    /// <summary>
    /// The allocator is unused; forwards the records to a just as RelocateRecords does.
    /// </summary>
    internal unsafe static void RelocateRecordsWithAllocator(NativeRecordList* list, NativeRecord* first, NativeRecord* last, NativeRecord* dest, Allocator allocator)
    {
        a(first, last, dest, (NativeRecordListView*)list);
    }
    internal unsafe static uint EntryViewMaxCount(NativeEntryView* view)
    {
        return 357913941u;
    }
    internal unsafe static NativeEntryView* EntryBlockBAsEntryView(NativeEntryBlockB* block)
    {
        return (NativeEntryView*)block;
    }
    /// <summary>
    /// The allocator is unused; forwards the entries to a just as RelocateEntries does.
    /// </summary>
    internal unsafe static void RelocateEntriesWithAllocator(NativeEntryList* list, NativeEntry* first, NativeEntry* last, NativeEntry* dest, Allocator allocator)
    {
        a(first, last, dest, (NativeEntryView*)list);
    }
    /// <summary>
    /// Sets up a record's item array with room for count 56-byte items and none in use. It returns
    /// false without allocating when count is 0, leaving the three words zeroed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InitializeRecordItems(NativeRecord* record, uint count)
    {
        *(int*)record = 0;
        *(int*)((IntPtr)record + 4) = 0;
        *(int*)((IntPtr)record + 8) = 0;
        bool result;
        if (count == 0u)
        {
            result = false;
        }
        else
        {
            // Past 76695844 items the byte size would not fit in 32 bits, so bt() is called before
            // the allocation.
            if (count > 76695844u)
            {
                bt();
            }
            // Start and last both take the new address, and end = start + count * 56; for 2 items
            // at 0x3000 the end is 0x3070. The uint multiply cannot wrap for counts within the
            // limit.
            NativeItem* items = AllocateNativeItems((NativeStoreViewB*)record, count);
            *(int*)record = (int)items;
            *(int*)((IntPtr)record + 4) = (int)items;
            *(int*)((IntPtr)record + 8) = (int)((long)((long)(count * 56u)) + (long)((IntPtr)items));
            result = true;
        }
        return result;
    }
    /// <summary>
    /// The flag only picks this overload; the copy is the same call to a as CopyRecordItems.
    /// </summary>
    internal unsafe static void CopyRecordItemsWithFlag(NativeRecord* record, NativeItem* first, NativeItem* last, NativeItem* dest, CopyFlag flag)
    {
        a(first, last, dest, (NativeStoreViewB*)record);
    }
    /// <summary>
    /// Index item counterpart of InitializeRecordItems. It returns false for a zero count,
    /// otherwise allocates count 44-byte items and sets an empty range.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InitializeEntryItems(NativeEntry* entry, uint count)
    {
        *(int*)entry = 0;
        *(int*)((IntPtr)entry + 4) = 0;
        *(int*)((IntPtr)entry + 8) = 0;
        bool result;
        if (count == 0u)
        {
            result = false;
        }
        else
        {
            // 97612893 is the largest count whose 44-byte total fits in 32 bits; higher counts
            // call bs() first.
            if (count > 97612893u)
            {
                bs();
            }
            // end = start + count * 44, for example 5 items at 0x4000 give end 0x40DC.
            NativeIndexItem* items = AllocateNativeIndexItems((NativeIndexView*)entry, count);
            *(int*)entry = (int)items;
            *(int*)((IntPtr)entry + 4) = (int)items;
            *(int*)((IntPtr)entry + 8) = (int)((long)((long)(count * 44u)) + (long)((IntPtr)items));
            result = true;
        }
        return result;
    }
    /// <summary>
    /// The allocator is not forwarded; the move matches MoveEntryItems.
    /// </summary>
    internal unsafe static void MoveEntryItemsWithAllocator(NativeEntry* entry, NativeIndexItem* first, NativeIndexItem* last, NativeIndexItem* dest, Allocator allocator)
    {
        MoveIndexItems(first, last, dest, (NativeIndexView*)entry);
    }
    internal unsafe static ByteRange* StoreBlockAsByteRangeRef(NativeStoreBlock* block)
    {
        return (ByteRange*)block;
    }
    internal unsafe static NativeStoreViewB* StoreBlockBAsViewRef(NativeStoreBlockB* block)
    {
        return (NativeStoreViewB*)block;
    }
    internal unsafe static NativeIndexView* IndexBlockAsIndexViewRef(NativeIndexBlock* block)
    {
        return (NativeIndexView*)block;
    }
    internal unsafe static NativeRecordListView* RecordBlockBAsListViewRef(NativeRecordBlockB* block)
    {
        return (NativeRecordListView*)block;
    }
    internal unsafe static NativeEntryView* EntryBlockAsEntryViewRef(NativeEntryBlock* block)
    {
        return (NativeEntryView*)block;
    }
    /// <summary>
    /// Flag-taking twin of DestroyBlockVectorRange with the same 12-byte loop; the flag is not
    /// read.
    /// </summary>
    internal unsafe static void DestroyBlockVectorRangeWithFlag(BlockVector* first, BlockVector* last, ByteRange* range, CopyFlag flag)
    {
        if (first != last)
        {
            do
            {
                b(first);
                first = (BlockVector*)((IntPtr)first + 12);
            }
            while (first != last);
        }
    }
    internal unsafe static void DestroyNativeRecordRangeWithFlag(NativeRecord* first, NativeRecord* last, NativeRecordListView* view, CopyFlag flag)
    {
        if (first != last)
        {
            do
            {
                b(first);
                first = (NativeRecord*)((IntPtr)first + 12);
            }
            while (first != last);
        }
    }
    internal unsafe static void DestroyNativeEntryRangeWithFlag(NativeEntry* first, NativeEntry* last, NativeEntryView* view, CopyFlag flag)
    {
        if (first != last)
        {
            do
            {
                b(first);
                first = (NativeEntry*)((IntPtr)first + 12);
            }
            while (first != last);
        }
    }
    /// <summary>
    /// Like the other index item destroy helpers, it leaves the range as it is.
    /// </summary>
    internal unsafe static void DestroyNativeIndexItemRangeWithAllocator(NativeIndexItem* first, NativeIndexItem* last, NativeIndexView* view, Allocator allocator)
    {
    }
    /// <summary>
    /// Reads the pointer values stored in the two slots, not the slots' own addresses, and divides
    /// their difference by 12. Slots holding 0x1000 and 0x1030 give 4.
    /// </summary>
    internal unsafe static int CountBlockVectors(BlockVector** first, BlockVector** last)
    {
        // The subtraction is widened to 64 bits before dividing, so a last value below first gives
        // a negative count rather than wrapping.
        return (int)((long)((long)(((long)(*(int*)last) - (long)((long)(*(int*)first))) / 12L)));
    }
    internal unsafe static int CountNativeRecords(NativeRecord** first, NativeRecord** last)
    {
        return (int)((long)((long)(((long)(*(int*)last) - (long)((long)(*(int*)first))) / 12L)));
    }
    internal unsafe static int CountNativeEntries(NativeEntry** first, NativeEntry** last)
    {
        return (int)((long)((long)(((long)(*(int*)last) - (long)((long)(*(int*)first))) / 12L)));
    }
    /// <summary>
    /// Same slot-reading count for 56-byte items.
    /// </summary>
    internal unsafe static int CountNativeItems(NativeItem** first, NativeItem** last)
    {
        return (int)((long)((long)(((long)(*(int*)last) - (long)((long)(*(int*)first))) / 56L)));
    }
    /// <summary>
    /// Empties the buffer header; the view argument is not read.
    /// </summary>
    internal unsafe static Buffer24Start* ClearBuffer24Start(Buffer24Start* buffer, NativeStoreViewB* view)
    {
        *(int*)buffer = 0;
        *(int*)((IntPtr)buffer + 4) = 0;
        *(int*)((IntPtr)buffer + 8) = 0;
        return buffer;
    }
    internal unsafe static NativeItem* CopyRecordItemsResult(NativeRecord* record, NativeItem* first, NativeItem* last, NativeItem* dest)
    {
        return a(first, last, dest, (NativeStoreViewB*)record);
    }
    /// <summary>
    /// Builds default-initialized allocator state values and passes them, stateB then stateA, to
    /// the six-argument b that performs the move, returning its result.
    /// </summary>
    internal unsafe static NativeIndexItem* MoveIndexItems(NativeIndexItem* first, NativeIndexItem* last, NativeIndexItem* dest, NativeIndexView* view)
    {
        AllocatorStateA stateA = default(AllocatorStateA);
        AllocatorStateB stateB = default(AllocatorStateB);
        return b(first, last, dest, view, stateB, stateA);
    }
    /// <summary>
    /// Slot-reading count for 44-byte index items.
    /// </summary>
    internal unsafe static int CountNativeIndexItems(NativeIndexItem** first, NativeIndexItem** last)
    {
        return (int)((long)((long)(((long)(*(int*)last) - (long)((long)(*(int*)first))) / 44L)));
    }
    internal unsafe static Buffer24End* ClearBuffer24End(Buffer24End* buffer, NativeIndexView* view)
    {
        *(int*)buffer = 0;
        *(int*)((IntPtr)buffer + 4) = 0;
        *(int*)((IntPtr)buffer + 8) = 0;
        return buffer;
    }
    /// <summary>
    /// Copies index items through CopyIndexItems, with the entry as the index view.
    /// </summary>
    internal unsafe static NativeIndexItem* CopyEntryItemsResult(NativeEntry* entry, NativeIndexItem* first, NativeIndexItem* last, NativeIndexItem* dest)
    {
        return CopyIndexItems(first, last, dest, (NativeIndexView*)entry);
    }
    /// <summary>
    /// Destroys one element through b; the range is not consulted.
    /// </summary>
    internal unsafe static void DestroyBlockVector(ByteRange* range, BlockVector* block)
    {
        b(block);
    }
    internal unsafe static void DestroyNativeRecord(NativeRecordListView* view, NativeRecord* record)
    {
        b(record);
    }
    internal unsafe static void DestroyNativeEntry(NativeEntryView* view, NativeEntry* entry)
    {
        b(entry);
    }
    internal unsafe static BlockVector* BlockVectorIdentityRef(BlockVector* block)
    {
        return block;
    }
    /// <summary>
    /// The tag only selects the overload; the count is computed as in CountBlockVectors.
    /// </summary>
    internal unsafe static int CountBlockVectorsTagged(BlockVector** first, BlockVector** last, CountTag tag)
    {
        return (int)((long)((long)(((long)(*(int*)last) - (long)((long)(*(int*)first))) / 12L)));
    }
    internal unsafe static BlockVector* OffsetBlockVector(BlockVector* block, int offset)
    {
        return block;
    }
    /// <summary>
    /// Writes the pointer into the slot as a 32-bit int, which matches the header layout of 4-byte
    /// pointers.
    /// </summary>
    internal unsafe static void StoreBlockVectorPointer(BlockVector** slot, BlockVector* block)
    {
        *(int*)slot = (int)block;
    }
    internal unsafe static NativeRecord* NativeRecordIdentityRef(NativeRecord* record)
    {
        return record;
    }
    internal unsafe static int CountNativeRecordsTagged(NativeRecord** first, NativeRecord** last, CountTag tag)
    {
        return (int)((long)((long)(((long)(*(int*)last) - (long)((long)(*(int*)first))) / 12L)));
    }
    internal unsafe static NativeRecord* OffsetNativeRecord(NativeRecord* record, int offset)
    {
        return record;
    }
    internal unsafe static void StoreNativeRecordPointer(NativeRecord** slot, NativeRecord* record)
    {
        *(int*)slot = (int)record;
    }
    internal unsafe static NativeEntry* NativeEntryIdentityRef(NativeEntry* entry)
    {
        return entry;
    }
    internal unsafe static int CountNativeEntriesTagged(NativeEntry** first, NativeEntry** last, CountTag tag)
    {
        return (int)((long)((long)(((long)(*(int*)last) - (long)((long)(*(int*)first))) / 12L)));
    }
    internal unsafe static NativeEntry* OffsetNativeEntry(NativeEntry* entry, int offset)
    {
        return entry;
    }
    internal unsafe static void StoreNativeEntryPointer(NativeEntry** slot, NativeEntry* entry)
    {
        *(int*)slot = (int)entry;
    }
    internal unsafe static NativeItem* NativeItemIdentityRef(NativeItem* item)
    {
        return item;
    }
    internal unsafe static int CountNativeItemsTagged(NativeItem** first, NativeItem** last, CountTag tag)
    {
        return (int)((long)((long)(((long)(*(int*)last) - (long)((long)(*(int*)first))) / 56L)));
    }
    internal unsafe static NativeItem* OffsetNativeItem(NativeItem* item, int offset)
    {
        return item;
    }
    internal unsafe static void StoreNativeItemPointer(NativeItem** slot, NativeItem* item)
    {
        *(int*)slot = (int)item;
    }
    internal unsafe static NativeStoreViewB* StoreViewIdentityAlt(NativeStoreViewB* view)
    {
        return view;
    }
    /// <summary>
    /// Zeroes the block header and returns it; the allocator and view arguments are not read.
    /// </summary>
    internal unsafe static NativeStoreBlockB* ClearStoreBlockBWithAllocator(NativeStoreBlockB* block, Allocator3 allocator, NativeStoreViewB* view)
    {
        *(int*)block = 0;
        *(int*)((IntPtr)block + 4) = 0;
        *(int*)((IntPtr)block + 8) = 0;
        return block;
    }
    internal unsafe static NativeIndexItem* NativeIndexItemIdentityRef(NativeIndexItem* item)
    {
        return item;
    }
    internal unsafe static int CountNativeIndexItemsTagged(NativeIndexItem** first, NativeIndexItem** last, CountTag tag)
    {
        return (int)((long)((long)(((long)(*(int*)last) - (long)((long)(*(int*)first))) / 44L)));
    }
    internal unsafe static NativeIndexItem* OffsetNativeIndexItem(NativeIndexItem* item, int offset)
    {
        return item;
    }
    /// <summary>
    /// Returns the tag unchanged; the item range is not read.
    /// </summary>
    internal unsafe static AllocatorTag* SelectAllocatorTag(AllocatorTag* tag, NativeIndexItem** first, NativeIndexItem** last)
    {
        return tag;
    }
    internal unsafe static void StoreNativeIndexItemPointer(NativeIndexItem** slot, NativeIndexItem* item)
    {
        *(int*)slot = (int)item;
    }
    internal unsafe static NativeIndexView* IndexViewIdentityAlt(NativeIndexView* view)
    {
        return view;
    }
    /// <summary>
    /// Zeroes the index block header and returns it; the allocator and view are ignored.
    /// </summary>
    internal unsafe static NativeIndexBlock* ClearIndexBlockWithAllocator(NativeIndexBlock* block, Allocator3 allocator, NativeIndexView* view)
    {
        *(int*)block = 0;
        *(int*)((IntPtr)block + 4) = 0;
        *(int*)((IntPtr)block + 8) = 0;
        return block;
    }
    /// <summary>
    /// Matches MoveIndexItems but calls the copying a instead of b, with the same default allocator
    /// states.
    /// </summary>
    internal unsafe static NativeIndexItem* CopyIndexItems(NativeIndexItem* first, NativeIndexItem* last, NativeIndexItem* dest, NativeIndexView* view)
    {
        AllocatorStateA stateA = default(AllocatorStateA);
        AllocatorStateB stateB = default(AllocatorStateB);
        return a(first, last, dest, view, stateB, stateA);
    }
    /// <summary>
    /// Destroys the element with b and, when bit 0 of flags is set, also passes its 12 bytes to a.
    /// The pointer is returned either way, so callers must not use it after the bit was set.
    /// </summary>
    internal unsafe static void* DeleteBlockVector(BlockVector* block, uint flags)
    {
        b(block);
        // Only the lowest bit is tested; with flags 0 the element is destroyed but its memory is
        // kept.
        if ((flags & 1u) != 0u)
        {
            a((void*)block, 12u);
        }
        return (void*)block;
    }
    /// <summary>
    /// Record version of DeleteBlockVector: b, then a on 12 bytes when bit 0 is set.
    /// </summary>
    internal unsafe static void* DeleteNativeRecord(NativeRecord* record, uint flags)
    {
        b(record);
        if ((flags & 1u) != 0u)
        {
            a((void*)record, 12u);
        }
        return (void*)record;
    }
    /// <summary>
    /// Entry version: b always, and a on the 12 bytes only when flags has bit 0.
    /// </summary>
    internal unsafe static void* DeleteNativeEntry(NativeEntry* entry, uint flags)
    {
        b(entry);
        if ((flags & 1u) != 0u)
        {
            a((void*)entry, 12u);
        }
        return (void*)entry;
    }
    /// <summary>
    /// Copies the writer's word at offset 4 into offset 0, so both words hold the same position. It
    /// returns that value as an index item pointer, sign-extended through long.
    /// </summary>
    internal unsafe static NativeIndexItem* ResetWriterStart(BlockWriter* writer)
    {
        int num = *(int*)((IntPtr)writer + 4);
        *(int*)writer = num;
        return (NativeIndexItem*)((ulong)((long)num));
    }
    /// <summary>
    /// Empty on purpose; a writer has no cleanup step here.
    /// </summary>
    internal unsafe static void NoOpBlockWriter(BlockWriter* writer)
    {
    }
}
