/*
 * Manages hand-laid-out memory blocks through pointer arithmetic: growable arrays of fixed-size
 * elements, cursors that build elements into them, and several settings and state records. Each
 * array header is three 4-byte address slots: begin at byte 0, end at byte 4 and capacity end at
 * byte 8, with addresses stored as 32-bit integers. Element sizes are fixed per type: 8 bytes for
 * float pairs, 60 for records, 40 for pair items, 44 for frame items and 4 for item pointers. Move
 * routines hand a header's three slots to another header and zero the source, and the assign forms
 * first release what the target held. Cursors keep a start slot and a current slot; appenders
 * construct one element at the current slot and advance it, and a commit or destroy step finishes
 * the range. The other routines fill records with fixed defaults or copy them field by field,
 * passing embedded stores at fixed offsets to copy and destroy helpers.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns true exactly when value is non-null. The handle is never read, so any handle,
    /// including null, gives the same answer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotNull(NativeHandle* handle, ValueRef* value)
    {
        bool result;
        if (value != null)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Treats self as a header followed by a tail at byte 52. The header goes through
    /// CopyChannelHeader and the tail through MoveIntBuffer, in that order. Both casts rely on the
    /// fixed split at byte 52, so a change to the header layout must move this offset too.
    /// </summary>
    internal unsafe static ChannelState* CopyChannelState(ChannelState* self, ChannelState* other)
    {
        CopyChannelHeader((ChannelHeader*)self, (ChannelHeader*)other);
        MoveIntBuffer((ChannelTail*)((byte*)self + 52), (ChannelTail*)((byte*)other + 52));
        return self;
    }

    /// <summary>
    /// Same test as the other IsNotNull overloads, for a stream reference; the handle is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotNull(NativeHandle* handle, StreamRef* value)
    {
        bool result;
        if (value != null)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// The frame buffer header sits at byte 0 and takes 12 bytes, its three address slots, so the
    /// pair list header follows at byte 12. Each part goes through its own MoveAssign, which
    /// releases self's old contents and empties other's header.
    /// </summary>
    internal unsafe static FrameChannel* MoveFrameChannel(FrameChannel* self, FrameChannel* other)
    {
        MoveAssign((FrameBuffer*)self, (FrameBuffer*)other);
        MoveAssign((PairList*)((byte*)self + 12), (PairList*)((byte*)other + 12));
        return self;
    }

    /// <summary>
    /// The count header starts with a record list, so moving it is just the record-list MoveAssign
    /// on the same address.
    /// </summary>
    internal unsafe static CountHeader2* MoveCountHeader(CountHeader2* self, CountHeader2* other)
    {
        MoveAssign((ListBlockA*)self, (ListBlockA*)other);
        return self;
    }

    /// <summary>
    /// Address of the element at index is the begin slot plus index times 8; index 3 gives begin +
    /// 24. There is no bounds check, so index must be below the element count.
    /// </summary>
    internal unsafe static FloatPair2* GetFloatPair(FloatList* list, uint index)
    {
        return (FloatPair2*)(*(int*)list + (int)(index * 8u));
    }

    /// <summary>
    /// Identical computation to GetFloatPair.
    /// </summary>
    internal unsafe static FloatPair2* GetFloatPairAlt(FloatList* list, uint index)
    {
        return (FloatPair2*)(*(int*)list + (int)(index * 8u));
    }

    /// <summary>
    /// A list is empty when its begin and end slots hold the same address, which includes a fully
    /// zeroed header that never had storage.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmpty(FloatList* list)
    {
        return (byte)((*(int*)list == *(int*)((byte*)list + 4)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Stores the list's address in the cursor's first slot; nothing else in the cursor is written.
    /// </summary>
    internal unsafe static SlotCursor* BindCursor(SlotCursor* cursor, FloatList* list)
    {
        *(int*)cursor = (int)list;
        return cursor;
    }

    /// <summary>
    /// Takes over other's storage. Self-assignment is skipped, because releasing self first would
    /// free the very buffer about to be copied. Otherwise self's old buffer is released, the three
    /// slots are copied, and other is zeroed so it is left empty instead of sharing the buffer with
    /// self.
    /// </summary>
    internal unsafe static FloatList* MoveAssign(FloatList* self, FloatList* other)
    {
        if (self != other)
        {
            ReleaseFloatList(self);
            *(int*)self = *(int*)other;
            *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
            *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
            *(int*)other = 0;
            *(int*)((byte*)other + 4) = 0;
            *(int*)((byte*)other + 8) = 0;
        }
        return self;
    }

    /// <summary>
    /// Records are 60 bytes, so index 2 lands at begin + 120. There is no bounds check.
    /// </summary>
    internal unsafe static RecordItem* GetRecord(ListBlockA* list, uint index)
    {
        return (RecordItem*)(*(int*)list + (int)(index * 60u));
    }

    /// <summary>
    /// Same computation as GetRecord.
    /// </summary>
    internal unsafe static RecordItem* GetRecordAlt(ListBlockA* list, uint index)
    {
        return (RecordItem*)(*(int*)list + (int)(index * 60u));
    }

    /// <summary>
    /// Count is the byte span from begin to end divided by 60; a span of 180 bytes gives 3. The
    /// span stays a whole number of records as long as end only moves in 60-byte steps.
    /// </summary>
    internal unsafe static uint GetRecordCount(ListBlockA* list)
    {
        return (uint)((*(int*)((byte*)list + 4) - *(int*)list) / 60);
    }

    /// <summary>
    /// Empty when the begin and end slots are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmpty(ListBlockA* list)
    {
        return (byte)((*(int*)list == *(int*)((byte*)list + 4)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Binds a record cursor by storing the list address in its first slot.
    /// </summary>
    internal unsafe static RecordCursor2* BindCursor(RecordCursor2* cursor, ListBlockA* list)
    {
        *(int*)cursor = (int)list;
        return cursor;
    }

    /// <summary>
    /// Same move rule as the float-list MoveAssign: skip self-assignment, release self, take
    /// other's three slots, then zero other.
    /// </summary>
    internal unsafe static ListBlockA* MoveAssign(ListBlockA* self, ListBlockA* other)
    {
        if (self != other)
        {
            ReleaseListBlockA(self);
            *(int*)self = *(int*)other;
            *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
            *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
            *(int*)other = 0;
            *(int*)((byte*)other + 4) = 0;
            *(int*)((byte*)other + 8) = 0;
        }
        return self;
    }

    /// <summary>
    /// Pair items are 40 bytes; index 5 gives begin + 200, without a bounds check.
    /// </summary>
    internal unsafe static PairItem* GetPairItem(PairList* list, uint index)
    {
        return (PairItem*)(*(int*)list + (int)(index * 40u));
    }

    /// <summary>
    /// Same computation as GetPairItem.
    /// </summary>
    internal unsafe static PairItem* GetPairItemAlt(PairList* list, uint index)
    {
        return (PairItem*)(*(int*)list + (int)(index * 40u));
    }

    /// <summary>
    /// Begin-equals-end emptiness test, as for the other list kinds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmpty(PairList* list)
    {
        return (byte)((*(int*)list == *(int*)((byte*)list + 4)) ? 1 : 0) != 0;
    }

    internal unsafe static SegmentCursor* BindCursor(SegmentCursor* cursor, PairList* list)
    {
        *(int*)cursor = (int)list;
        return cursor;
    }

    /// <summary>
    /// Moves a pair list with the same self-check, release, take and zero steps as the other
    /// MoveAssign overloads.
    /// </summary>
    internal unsafe static PairList* MoveAssign(PairList* self, PairList* other)
    {
        if (self != other)
        {
            ReleasePairList(self);
            *(int*)self = *(int*)other;
            *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
            *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
            *(int*)other = 0;
            *(int*)((byte*)other + 4) = 0;
            *(int*)((byte*)other + 8) = 0;
        }
        return self;
    }

    /// <summary>
    /// Frame items are 44 bytes; index 4 gives begin + 176, without a bounds check.
    /// </summary>
    internal unsafe static FrameItem* GetFrameItem(FrameBuffer* buffer, uint index)
    {
        return (FrameItem*)(*(int*)buffer + (int)(index * 44u));
    }

    internal unsafe static FrameItem* GetFrameItemAlt(FrameBuffer* buffer, uint index)
    {
        return (FrameItem*)(*(int*)buffer + (int)(index * 44u));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmpty(FrameBuffer* buffer)
    {
        // Empty when begin equals end.
        return (byte)((*(int*)buffer == *(int*)((byte*)buffer + 4)) ? 1 : 0) != 0;
    }

    internal unsafe static FrameCursor* BindCursor(FrameCursor* cursor, FrameBuffer* buffer)
    {
        *(int*)cursor = (int)buffer;
        return cursor;
    }

    /// <summary>
    /// Same steps as the other MoveAssign overloads. ReleaseFrameBuffer has to run before the slots
    /// are overwritten, because afterwards self's old begin address would be lost.
    /// </summary>
    internal unsafe static FrameBuffer* MoveAssign(FrameBuffer* self, FrameBuffer* other)
    {
        if (self != other)
        {
            ReleaseFrameBuffer(self);
            *(int*)self = *(int*)other;
            *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
            *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
            *(int*)other = 0;
            *(int*)((byte*)other + 4) = 0;
            *(int*)((byte*)other + 8) = 0;
        }
        return self;
    }

    /// <summary>
    /// Empties the vector by pulling end back to begin. The capacity slot and the allocated block
    /// stay in place, so later appends can reuse the storage.
    /// </summary>
    internal unsafe static void ClearInt2Vector(Int2Vector* vector)
    {
        *(int*)((byte*)vector + 4) = *(int*)vector;
    }

    /// <summary>
    /// Zeroes all three slots, giving an empty vector with no storage. Any block held before is not
    /// released, so use it only on memory that owns nothing.
    /// </summary>
    internal unsafe static Int2Vector* InitInt2Vector(Int2Vector* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    /// <summary>
    /// Empty body; calling it changes no state.
    /// </summary>
    internal unsafe static void AttachAllocator(ObjectList* list, ObjectAllocator* allocator)
    {
    }

    /// <summary>
    /// Moves into self without releasing anything first, unlike MoveAssign, so self must be raw or
    /// already empty; a buffer already in self would be overwritten and lost. The allocator
    /// argument is not read.
    /// </summary>
    internal unsafe static void MoveConstruct(FloatList* self, FloatList* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
    }

    /// <summary>
    /// Returns the address of the end slot at byte 4, so a caller can read or overwrite the end
    /// pointer in place.
    /// </summary>
    internal unsafe static RecordItem** GetEndSlot(NodeBuffer* buffer)
    {
        return (RecordItem**)((byte*)buffer + 4);
    }

    internal unsafe static void AttachAllocator(NodeBuffer* buffer, TreeBuffer* allocator)
    {
    }

    /// <summary>
    /// Record-list move construction: copy the three slots, then zero the source. Self is assumed
    /// to own nothing, and the allocator is not read.
    /// </summary>
    internal unsafe static void MoveConstruct(ListBlockA* self, ListBlockA* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
    }

    internal unsafe static void AttachAllocator(NodeHandle* handle, NodeRange* range)
    {
    }

    /// <summary>
    /// Pair-list move construction with the same copy-then-zero steps and the same precondition on
    /// self.
    /// </summary>
    internal unsafe static void MoveConstruct(PairList* self, PairList* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
    }

    internal unsafe static void AttachAllocator(ListHandle2* handle, ListRange* range)
    {
    }

    /// <summary>
    /// Frame-buffer move construction with the same copy-then-zero steps and the same precondition
    /// on self.
    /// </summary>
    internal unsafe static void MoveConstruct(FrameBuffer* self, FrameBuffer* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
    }

    /// <summary>
    /// Zeroes the three slots, leaving an empty header.
    /// </summary>
    internal unsafe static Int2Slot* InitInt2Slot(Int2Slot* slot)
    {
        *(int*)slot = 0;
        *(int*)((byte*)slot + 4) = 0;
        *(int*)((byte*)slot + 8) = 0;
        return slot;
    }

    /// <summary>
    /// Same steps as MoveConstruct for float lists; the allocator argument is ignored here as well.
    /// </summary>
    internal unsafe static void MoveConstructTagged(FloatList* self, FloatList* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
    }

    internal unsafe static void MoveConstructTagged(ListBlockA* self, ListBlockA* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
    }

    internal unsafe static void MoveConstructTagged(PairList* self, PairList* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
    }

    internal unsafe static void MoveConstructTagged(FrameBuffer* self, FrameBuffer* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
    }

    /// <summary>
    /// Empty body: copying this type transfers no state.
    /// </summary>
    internal unsafe static void NoOpCopy(ObjectList* self, ObjectList* other)
    {
    }

    internal unsafe static void NoOpCopy(NodeBuffer* self, NodeBuffer* other)
    {
    }

    internal unsafe static void NoOpCopy(NodeHandle* self, NodeHandle* other)
    {
    }

    internal unsafe static void NoOpCopy(ListHandle2* self, ListHandle2* other)
    {
    }

    /// <summary>
    /// Identity conversion; returns the same address unchanged.
    /// </summary>
    internal unsafe static FloatList* AsFloatList(FloatList* list)
    {
        return list;
    }

    internal unsafe static FloatList* AsFloatListAlt(FloatList* list)
    {
        return list;
    }

    internal unsafe static ListBlockA* AsListBlockA(ListBlockA* list)
    {
        return list;
    }

    internal unsafe static ListBlockA* AsListBlockAAlt(ListBlockA* list)
    {
        return list;
    }

    internal unsafe static PairList* AsPairList(PairList* list)
    {
        return list;
    }

    internal unsafe static PairList* AsPairListAlt(PairList* list)
    {
        return list;
    }

    internal unsafe static FrameBuffer* AsFrameBuffer(FrameBuffer* buffer)
    {
        return buffer;
    }

    internal unsafe static FrameBuffer* AsFrameBufferAlt(FrameBuffer* buffer)
    {
        return buffer;
    }

    internal unsafe static void NoOpCopy(ObjectAllocator* self, ObjectAllocator* other)
    {
    }

    internal unsafe static void NoOpCopy(TreeBuffer* self, TreeBuffer* other)
    {
    }

    internal unsafe static void NoOpCopy(NodeRange* self, NodeRange* other)
    {
    }

    internal unsafe static void NoOpCopy(ListRange* self, ListRange* other)
    {
    }

    /// <summary>
    /// Zeroes the three slots; the tag argument only selects this overload.
    /// </summary>
    internal unsafe static EmptyState* InitEmptyState(EmptyState* state, InitTag tag)
    {
        *(int*)state = 0;
        *(int*)((byte*)state + 4) = 0;
        *(int*)((byte*)state + 8) = 0;
        return state;
    }

    /// <summary>
    /// Takes a record range but does nothing with it.
    /// </summary>
    internal unsafe static void NoOpRecordRange(ListBlockA* list, RecordItem* first, RecordItem* last)
    {
    }

    /// <summary>
    /// Picks a new capacity for a record list that must hold at least required records. The current
    /// capacity is the byte span from begin to the capacity slot divided by 60, and the proposed
    /// capacity is that plus half of it. Example: capacity 10 proposes 15, so required 12 yields 15
    /// while required 20 yields 20.
    /// </summary>
    internal unsafe static uint ComputeGrowCapacity(ListBlockA* list, uint required)
    {
        uint num = (uint)((*(int*)((byte*)list + 8) - *(int*)list) / 60);
        // Half the capacity, rounded down; capacity 1 gives 0, so growth from a single record
        // comes from required alone.
        uint num2 = num >> 1;
        uint result;
        // Asks whether capacity plus half would pass 71582788, the largest count whose size of 60
        // times the count fits in a uint. It is written as num > limit - num2, not num + num2 >
        // limit, so the test itself cannot overflow. When it is true, the growth step is dropped
        // and required is returned as is.
        if (num > 71582788u - num2)
        {
            result = required;
            return result;
        }
        result = num2 + num;
        uint result2;
        // Never returns less than required, so a bulk insert larger than half the capacity still
        // fits.
        if (result >= required)
        {
            result2 = result;
        }
        else
        {
            result2 = required;
        }
        return result2;
    }

    /// <summary>
    /// Copies [first, last) into uninitialized memory at destination through UninitializedCopy,
    /// passing the list as its allocator context.
    /// </summary>
    internal unsafe static void ForwardRecordRange(ListBlockA* list, RecordItem* first, RecordItem* last, RecordItem* destination)
    {
        UninitializedCopy(first, last, destination, (TreeBuffer*)list);
    }

    /// <summary>
    /// 71582788 times 60 is 4294967280, the largest multiple of 60 within uint range, so larger
    /// counts cannot be sized in bytes.
    /// </summary>
    internal unsafe static uint MaxRecordCount(ListBlockA* list)
    {
        return 71582788u;
    }

    /// <summary>
    /// Allocates raw, unconstructed memory for count records and picks a route by size. A count
    /// above 71582788 requests uint.MaxValue bytes instead of a wrapped product. Requests of 4096
    /// bytes or more go through AllocateAligned and smaller non-zero ones through AllocateMemory.
    /// Example: 100 records are 6000 bytes and take the aligned route, and 50 records are 3000
    /// bytes and take the plain route.
    /// </summary>
    internal unsafe static RecordItem* AllocateRecords(TreeBuffer* allocator, uint count)
    {
        // The product is computed before the range test and may wrap, but the first branch
        // replaces a wrapped value.
        uint num = count * 60u;
        void* result;
        if (71582788u < count)
        {
            num = uint.MaxValue;
            result = AllocateAligned(num);
        }
        else if (num >= 4096u)
        {
            result = AllocateAligned(num);
        }
        else if (num != 0u)
        {
            result = AllocateMemory(num);
        }
        else
        {
            result = null;
        }
        return (RecordItem*)result;
    }

    /// <summary>
    /// Zeroes the three slots of the head.
    /// </summary>
    internal unsafe static MapHead* InitMapHead(MapHead* head)
    {
        *(int*)head = 0;
        *(int*)((byte*)head + 4) = 0;
        *(int*)((byte*)head + 8) = 0;
        return head;
    }

    internal unsafe static Int2Allocator* AsInt2Allocator(Int2Allocator* allocator)
    {
        return allocator;
    }

    internal unsafe static uint MaxRecordCount(TreeBuffer* allocator)
    {
        return 71582788u;
    }

    /// <summary>
    /// Reinterprets the node buffer's address as the tree buffer; no offset is added.
    /// </summary>
    internal unsafe static TreeBuffer* GetTreeBuffer(NodeBuffer* buffer)
    {
        return (TreeBuffer*)buffer;
    }

    /// <summary>
    /// Same as the four-argument form; the allocator argument is ignored.
    /// </summary>
    internal unsafe static void ForwardRecordRange(ListBlockA* list, RecordItem* first, RecordItem* last, RecordItem* destination, Allocator allocator)
    {
        UninitializedCopy(first, last, destination, (TreeBuffer*)list);
    }

    internal unsafe static TreeBuffer* GetTreeBuffer(ObjectCursorAlt* cursor)
    {
        return (TreeBuffer*)cursor;
    }

    internal unsafe static void NoOpMove(ObjectAllocator* self, ObjectAllocator* other, Allocator allocator)
    {
    }

    internal unsafe static void NoOpMove(TreeBuffer* self, TreeBuffer* other, Allocator allocator)
    {
    }

    internal unsafe static void NoOpMove(NodeRange* self, NodeRange* other, Allocator allocator)
    {
    }

    internal unsafe static void NoOpMove(ListRange* self, ListRange* other, Allocator allocator)
    {
    }

    /// <summary>
    /// Byte size for count records, saturating at uint.MaxValue once count passes 71582788 so a
    /// wrapped product is never returned. A count of 10 gives 600, and 71582789 gives
    /// uint.MaxValue.
    /// </summary>
    internal static uint ComputeRecordBytes(uint count)
    {
        uint num = count * 60u;
        uint result;
        if (71582788u >= count)
        {
            result = num;
        }
        else
        {
            result = uint.MaxValue;
        }
        num = result;
        return num;
    }

    /// <summary>
    /// Reads the two stored addresses and returns how many 60-byte records lie between them;
    /// addresses 240 bytes apart give 4. If last is before first the result is negative.
    /// </summary>
    internal unsafe static int RecordDistance(RecordItem** first, RecordItem** last)
    {
        return (*(int*)last - *(int*)first) / 60;
    }

    /// <summary>
    /// Moves the start slot up to the current slot and returns that address. After this,
    /// DestroyArrayCursorRange sees an empty range, so records built so far are kept rather than
    /// destroyed.
    /// </summary>
    internal unsafe static RecordItem* CommitArrayCursor(ArrayCursor* cursor)
    {
        int num2;
        int num = num2 = *(int*)((byte*)cursor + 4);
        *(int*)cursor = num2;
        return (RecordItem*)num;
    }

    /// <summary>
    /// Destroys each record from the start slot up to, but not including, the current slot,
    /// stepping 60 bytes. On a cursor that has not been committed, this undoes the records appended
    /// since InitArrayCursor or the last commit; equal slots do nothing. The loop stops only on
    /// equality, so the current slot must be a whole number of records past the start.
    /// </summary>
    internal unsafe static void DestroyArrayCursorRange(ArrayCursor* cursor)
    {
        RecordItem* ptr2 = (RecordItem*)(*(int*)((byte*)cursor + 4));
        RecordItem* ptr = (RecordItem*)(*(int*)cursor);
        if (ptr != ptr2)
        {
            do
            {
                DestroyRecord(ptr, 0u);
                ptr = (RecordItem*)((byte*)ptr + 60);
            }
            while (ptr != ptr2);
        }
    }

    /// <summary>
    /// Starts an empty build range at begin, with start and current both pointing there. The
    /// allocator is kept at byte 8 for appenders that need it.
    /// </summary>
    internal unsafe static ArrayCursor* InitArrayCursor(ArrayCursor* cursor, RecordItem* begin, TreeBuffer* allocator)
    {
        *(int*)cursor = (int)begin;
        *(int*)((byte*)cursor + 4) = (int)begin;
        *(int*)((byte*)cursor + 8) = (int)allocator;
        return cursor;
    }

    internal unsafe static ObjectAllocator* AsObjectAllocator(ObjectAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Writes two zero floats at the current slot and advances it by 8 bytes. There is no capacity
    /// check, so the caller must already have room for one more pair.
    /// </summary>
    internal unsafe static void AppendZeroFloatPair(FloatPairCursor* cursor)
    {
        FloatPair2* ptr;
        int num = *(int*)((byte*)cursor + 4);
        ptr = (FloatPair2*)num;
        *(float*)ptr = 0f;
        *(float*)((byte*)ptr + 4) = 0f;
        *(int*)((byte*)cursor + 4) = num + 8;
    }

    internal unsafe static TreeBuffer* AsTreeBuffer(TreeBuffer* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Constructs a default record at the current slot, then advances 60 bytes. The slot moves only
    /// after InitRecord returns, so the range that DestroyArrayCursorRange walks holds only
    /// constructed records.
    /// </summary>
    internal unsafe static void AppendDefaultRecord(ArrayCursor* cursor)
    {
        InitRecord((RecordItem*)(*(int*)((byte*)cursor + 4)));
        *(int*)((byte*)cursor + 4) = *(int*)((byte*)cursor + 4) + 60;
    }

    internal unsafe static NodeRange* AsNodeRange(NodeRange* range)
    {
        return range;
    }

    /// <summary>
    /// Constructs a pair item at the current slot with the allocator stored at byte 8 of the
    /// cursor, then advances 40 bytes.
    /// </summary>
    internal unsafe static void AppendPairItem(ItemCursor* cursor)
    {
        ConstructPairItem((NodeRange*)(*(int*)((byte*)cursor + 8)), (PairItem*)(*(int*)((byte*)cursor + 4)));
        *(int*)((byte*)cursor + 4) = *(int*)((byte*)cursor + 4) + 40;
    }

    internal unsafe static ListRange* AsListRange(ListRange* range)
    {
        return range;
    }

    /// <summary>
    /// Initializes a frame item at the current slot, then advances 44 bytes.
    /// </summary>
    internal unsafe static void AppendDefaultFrameItem(FloatCursor* cursor)
    {
        InitFrameItem((FrameItem*)(*(int*)((byte*)cursor + 4)));
        *(int*)((byte*)cursor + 4) = *(int*)((byte*)cursor + 4) + 44;
    }

    internal unsafe static RecordItem* AsRecordItem(RecordItem* record)
    {
        return record;
    }

    /// <summary>
    /// Same result as the two-argument RecordDistance; the tag is not read.
    /// </summary>
    internal unsafe static int RecordDistance(RecordItem** first, RecordItem** last, CountTag tag)
    {
        return (*(int*)last - *(int*)first) / 60;
    }

    internal unsafe static RecordItem* OffsetRecord(RecordItem* record, int offset)
    {
        return record;
    }

    /// <summary>
    /// Writes record's address into the slot.
    /// </summary>
    internal unsafe static void SetRecordPointer(RecordItem** slot, RecordItem* record)
    {
        *(int*)slot = (int)record;
    }

    internal unsafe static RecordItem* AsRecordItemAlt(RecordItem* record)
    {
        return record;
    }

    /// <summary>
    /// Zeroes both floats of the pair; the allocator is not read.
    /// </summary>
    internal unsafe static void ConstructFloatPair(ObjectAllocator* allocator, FloatPair2* pair)
    {
        *(float*)pair = 0f;
        *(float*)((byte*)pair + 4) = 0f;
    }

    /// <summary>
    /// Default-constructs the record through InitRecord; the allocator is not read.
    /// </summary>
    internal unsafe static void ConstructRecord(TreeBuffer* allocator, RecordItem* record)
    {
        InitRecord(record);
    }

    internal unsafe static void ConstructFrameItem(ListRange* allocator, FrameItem* item)
    {
        InitFrameItem(item);
    }

    /// <summary>
    /// Copy-constructs a record from source at the current slot, then advances 60 bytes, in the
    /// same order as AppendDefaultRecord.
    /// </summary>
    internal unsafe static void AppendRecordCopy(ArrayCursor* cursor, RecordItem* source)
    {
        CopyConstructRecord((RecordItem*)(*(int*)((byte*)cursor + 4)), source);
        *(int*)((byte*)cursor + 4) = *(int*)((byte*)cursor + 4) + 60;
    }

    internal unsafe static RecordItem* AsRecordItemAlt2(RecordItem* record)
    {
        return record;
    }

    /// <summary>
    /// Copy-constructs record from source; the allocator is not read.
    /// </summary>
    internal unsafe static void ConstructRecordCopy(TreeBuffer* allocator, RecordItem* record, RecordItem* source)
    {
        CopyConstructRecord(record, source);
    }

    /// <summary>
    /// Takes other's three slots and zeroes them, returning self. Self is not released first, so it
    /// must own nothing.
    /// </summary>
    internal unsafe static Int2Vector* MoveInt2Vector(Int2Vector* self, Int2Vector* other)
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
    /// Same move as the two-argument form, without a return value; the allocator is ignored.
    /// </summary>
    internal unsafe static void MoveInt2Vector(Int2Vector* self, Int2Vector* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(int*)other = 0;
        *(int*)((byte*)other + 4) = 0;
        *(int*)((byte*)other + 8) = 0;
    }

    internal unsafe static void NoOpCopy(Int2Slot* self, Int2Slot* other)
    {
    }

    internal unsafe static Int2Allocator* AsInt2AllocatorAlt(Int2Allocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Zeroes the three slots; the allocator argument is unused.
    /// </summary>
    internal unsafe static Int2Slot* InitInt2Slot(Int2Slot* slot, Int2Allocator* allocator)
    {
        *(int*)slot = 0;
        *(int*)((byte*)slot + 4) = 0;
        *(int*)((byte*)slot + 8) = 0;
        return slot;
    }

    internal unsafe static Int2Vector* AsInt2Vector(Int2Vector* vector)
    {
        return vector;
    }

    internal unsafe static Int2Allocator* AsInt2AllocatorAlt2(Int2Allocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Zeroes the three slots; neither the tag nor the allocator is read.
    /// </summary>
    internal unsafe static EmptyState* InitEmptyState(EmptyState* state, Allocator3 tag, Int2Allocator* allocator)
    {
        *(int*)state = 0;
        *(int*)((byte*)state + 4) = 0;
        *(int*)((byte*)state + 8) = 0;
        return state;
    }

    /// <summary>
    /// Copies text into the 16-byte field that starts at byte 28 through CopyText, then writes zero
    /// to byte 43, the last byte of that field. The field therefore ends in a terminator even when
    /// text has 16 or more characters.
    /// </summary>
    internal unsafe static void SetNameText(NameBuffer* buffer, sbyte* text)
    {
        CopyText((sbyte*)buffer + 28, 16u, text, uint.MaxValue);
        *((sbyte*)buffer + 43) = 0;
    }

    /// <summary>
    /// The handle lives at byte 8 inside the item; this returns its address, not a copy.
    /// </summary>
    internal unsafe static NativeHandle* GetHandle(ItemB* item)
    {
        return (NativeHandle*)((byte*)item + 8);
    }

    /// <summary>
    /// The error code is read from byte 24.
    /// </summary>
    internal unsafe static int GetErrorCode(ErrorMessage* message)
    {
        return *(int*)((byte*)message + 24);
    }

    /// <summary>
    /// The error text starts at byte 28, just after the 4-byte code, and is returned by address.
    /// </summary>
    internal unsafe static CharBuffer2* GetErrorText(ErrorMessage* message)
    {
        return (CharBuffer2*)((byte*)message + 28);
    }

    /// <summary>
    /// Replaces self's contents with the item pointers between other's begin and end slots through
    /// AssignRange. Assigning an array to itself is skipped, since AssignRange would otherwise be
    /// given self's own range.
    /// </summary>
    internal unsafe static ObjectArrayRef* AssignObjectArray(ObjectArrayRef* self, ObjectArrayRef* other)
    {
        if (self != other)
        {
            AllocationTag bn2 = new AllocationTag();
            AssignRange(self, (ItemB**)(*(int*)other), (ItemB**)(*(int*)((byte*)other + 4)), bn2);
        }
        return self;
    }

    internal unsafe static void BindLinkRange(LinkHandle2* handle, LinkRange* range)
    {
    }

    internal unsafe static ObjectArrayRef* AsObjectArrayRef(ObjectArrayRef* array)
    {
        return array;
    }

    /// <summary>
    /// Assigns the pointers in [first, last) to the array through AssignRange with a fresh tag.
    /// </summary>
    internal unsafe static void AssignObjectRange(ObjectArrayRef* array, ItemB** first, ItemB** last)
    {
        AllocationTag new2 = new AllocationTag();
        AssignRange(array, first, last, new2);
    }

    internal unsafe static void NoOpCopy(LinkRange* self, LinkRange* other)
    {
    }

    internal unsafe static void NoOpSlotPair(ItemB*** self, ItemB*** other)
    {
    }

    internal unsafe static void NoOpCopy(LinkRange* self, LinkRange* other, CopyFlag flag)
    {
    }

    internal unsafe static void NoOpSlotPair(ItemB*** self, ItemB*** other, CopyFlag flag)
    {
    }

    /// <summary>
    /// Number of 4-byte item pointers between the two addresses: the byte difference shifted right
    /// by 2, so 20 bytes give 5.
    /// </summary>
    internal unsafe static int CountItemB(ItemB** first, ItemB** last)
    {
        return (int)(((int)last - (int)first) >> 2);
    }

    /// <summary>
    /// Address offset items further on, at 4 bytes per item; a negative offset moves back.
    /// </summary>
    internal unsafe static ItemB** OffsetItemB(ItemB** item, int offset)
    {
        return (ItemB**)(offset * 4 + (int)item);
    }

    /// <summary>
    /// Copies the byte span of [first, last) to destination with MoveMemory and returns destination
    /// plus that span, the slot just past the last copied pointer. Three pointers copied to D
    /// return D + 12.
    /// </summary>
    internal unsafe static ItemB** CopyItemBRange(ItemB** first, ItemB** last, ItemB** destination)
    {
        uint num = (uint)((int)last - (int)first);
        MoveMemory(destination, first, num);
        return (ItemB**)((int)num + (int)destination);
    }

    internal unsafe static int CountItemB(ItemB** first, ItemB** last, CountTag tag)
    {
        return (int)(((int)last - (int)first) >> 2);
    }

    /// <summary>
    /// Advances the stored pointer in place by offset items of 4 bytes each.
    /// </summary>
    internal unsafe static void AdvanceItemB(ItemB*** slot, int offset)
    {
        *(int*)slot = *(int*)slot + offset * 4;
    }

    /// <summary>
    /// Same as the three-argument CopyItemBRange; the tag is not read.
    /// </summary>
    internal unsafe static ItemB** CopyItemBRange(ItemB** first, ItemB** last, ItemB** destination, AllocatorTag tag)
    {
        uint num = (uint)((int)last - (int)first);
        MoveMemory(destination, first, num);
        return (ItemB**)((int)num + (int)destination);
    }

    /// <summary>
    /// Same as the two-argument AdvanceItemB; the tag is not read.
    /// </summary>
    internal unsafe static void AdvanceItemB(ItemB*** slot, int offset, CountTag tag)
    {
        *(int*)slot = *(int*)slot + offset * 4;
    }

    /// <summary>
    /// Fills grid settings with fixed defaults: four ints at bytes 0 to 12, six flags set to one at
    /// bytes 16 to 21, and a zero flag at byte 22.
    /// </summary>
    internal unsafe static GridSettings* InitGridSettings(GridSettings* settings)
    {
        *(int*)settings = 2;
        *(int*)((byte*)settings + 4) = 2;
        *(int*)((byte*)settings + 8) = 3;
        *(int*)((byte*)settings + 12) = 3;
        *((sbyte*)settings + 16) = 1;
        *((sbyte*)settings + 17) = 1;
        *((sbyte*)settings + 18) = 1;
        *((sbyte*)settings + 19) = 1;
        *((sbyte*)settings + 20) = 1;
        *((sbyte*)settings + 21) = 1;
        *((sbyte*)settings + 22) = 0;
        return settings;
    }

    /// <summary>
    /// Fills camera settings with fixed defaults: two zero ints, five flags at bytes 8 to 12, an
    /// int at byte 16 and two floats at bytes 20 and 24.
    /// </summary>
    internal unsafe static CameraSettings* InitCameraSettings(CameraSettings* settings)
    {
        *(int*)settings = 0;
        *(int*)((byte*)settings + 4) = 0;
        *((sbyte*)settings + 8) = 1;
        *((sbyte*)settings + 9) = 1;
        *((sbyte*)settings + 10) = 1;
        *((sbyte*)settings + 11) = 0;
        *((sbyte*)settings + 12) = 0;
        *(int*)((byte*)settings + 16) = 22;
        *(float*)((byte*)settings + 20) = 5000f;
        *(float*)((byte*)settings + 24) = 1f;
        return settings;
    }

    /// <summary>
    /// Null test for a texture reference; the handle is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotNull(NativeHandle* handle, TextureRef* value)
    {
        bool result;
        if (value != null)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Null test for a material reference; the handle is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotNull(NativeHandle* handle, MaterialRef* value)
    {
        bool result;
        if (value != null)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Copies the tree list at byte 0 with CopyTreeList, then passes the point data that starts at
    /// byte 12 to MoveAssignPair.
    /// </summary>
    internal unsafe static SceneState* CopySceneState(SceneState* self, SceneState* other)
    {
        CopyTreeList((AqTreeList*)self, (AqTreeList*)other);
        MoveAssignPair((Point3*)((byte*)self + 12), (Point3*)((byte*)other + 12));
        return self;
    }

    /// <summary>
    /// Sets defaults: a zero int at byte 0, three -1 floats at bytes 4 to 12, -1 ints at bytes 16
    /// and 20, a zero byte at 24 and a zero int at 28. The fields do not overlap, so the order of
    /// the writes does not change the result.
    /// </summary>
    internal unsafe static LightSettings* InitLightSettings(LightSettings* settings)
    {
        *(int*)settings = 0;
        *(float*)((byte*)settings + 4) = -1f;
        *(float*)((byte*)settings + 8) = -1f;
        *(float*)((byte*)settings + 12) = -1f;
        *(int*)((byte*)settings + 28) = 0;
        *((sbyte*)settings + 24) = 0;
        *(int*)((byte*)settings + 16) = -1;
        *(int*)((byte*)settings + 20) = -1;
        return settings;
    }

    /// <summary>
    /// Zeroes the two ints and the flag byte at 8.
    /// </summary>
    internal unsafe static ShadowSettings* InitShadowSettings(ShadowSettings* settings)
    {
        *(int*)settings = 0;
        *(int*)((byte*)settings + 4) = 0;
        *((sbyte*)settings + 8) = 0;
        return settings;
    }

    /// <summary>
    /// Zeroes the four floats at bytes 0 to 12, sets the 21 floats from byte 16 to byte 96 to -1,
    /// and zeroes the three doubles at bytes 104, 112 and 120. Each group of three -1 floats is
    /// written from its highest offset down, which does not change the result.
    /// </summary>
    internal unsafe static TransformBlock* InitTransformBlock(TransformBlock* block)
    {
        *(float*)block = 0f;
        *(float*)((byte*)block + 4) = 0f;
        *(float*)((byte*)block + 8) = 0f;
        *(float*)((byte*)block + 12) = 0f;
        *(float*)((byte*)block + 24) = -1f;
        *(float*)((byte*)block + 20) = -1f;
        *(float*)((byte*)block + 16) = -1f;
        *(float*)((byte*)block + 36) = -1f;
        *(float*)((byte*)block + 32) = -1f;
        *(float*)((byte*)block + 28) = -1f;
        *(float*)((byte*)block + 48) = -1f;
        *(float*)((byte*)block + 44) = -1f;
        *(float*)((byte*)block + 40) = -1f;
        *(float*)((byte*)block + 60) = -1f;
        *(float*)((byte*)block + 56) = -1f;
        *(float*)((byte*)block + 52) = -1f;
        *(float*)((byte*)block + 72) = -1f;
        *(float*)((byte*)block + 68) = -1f;
        *(float*)((byte*)block + 64) = -1f;
        *(float*)((byte*)block + 84) = -1f;
        *(float*)((byte*)block + 80) = -1f;
        *(float*)((byte*)block + 76) = -1f;
        *(float*)((byte*)block + 96) = -1f;
        *(float*)((byte*)block + 92) = -1f;
        *(float*)((byte*)block + 88) = -1f;
        *(double*)((byte*)block + 104) = 0.0;
        *(double*)((byte*)block + 112) = 0.0;
        *(double*)((byte*)block + 120) = 0.0;
        return block;
    }

    /// <summary>
    /// Only the store at byte 8 needs destruction; the other fields are plain values.
    /// </summary>
    internal unsafe static void DestroyEffectState(EffectState* state)
    {
        DestroyEffectStore((EffectStore*)((byte*)state + 8));
    }

    /// <summary>
    /// Copies the ints at bytes 0 and 4, copies the store at byte 8 through CopyEffectStore and
    /// copies the byte at 20. The store offset has to match the one DestroyEffectState uses.
    /// </summary>
    internal unsafe static EffectState* CopyEffectState(EffectState* self, EffectState* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        CopyEffectStore((EffectStore*)((byte*)self + 8), (EffectStore*)((byte*)other + 8));
        *((byte*)self + 20) = *((byte*)other + 20);
        return self;
    }

    /// <summary>
    /// The store sits at byte 136, after 27 floats at bytes 0 to 104 and three doubles at bytes 112
    /// to 128.
    /// </summary>
    internal unsafe static void DestroyParticleState(ParticleState2* state)
    {
        DestroyEffectStore((EffectStore*)((byte*)state + 136));
    }

    /// <summary>
    /// Copies every plain field bitwise, then hands the store at byte 136 to CopyEffectStore
    /// instead of copying its bytes directly. The offset must match DestroyParticleState.
    /// </summary>
    internal unsafe static ParticleState2* CopyParticleState(ParticleState2* self, ParticleState2* other)
    {
        *(float*)self = *(float*)other;
        *(float*)((byte*)self + 4) = *(float*)((byte*)other + 4);
        *(float*)((byte*)self + 8) = *(float*)((byte*)other + 8);
        *(float*)((byte*)self + 12) = *(float*)((byte*)other + 12);
        *(float*)((byte*)self + 16) = *(float*)((byte*)other + 16);
        *(float*)((byte*)self + 20) = *(float*)((byte*)other + 20);
        *(float*)((byte*)self + 24) = *(float*)((byte*)other + 24);
        *(float*)((byte*)self + 28) = *(float*)((byte*)other + 28);
        *(float*)((byte*)self + 32) = *(float*)((byte*)other + 32);
        *(float*)((byte*)self + 36) = *(float*)((byte*)other + 36);
        *(float*)((byte*)self + 40) = *(float*)((byte*)other + 40);
        *(float*)((byte*)self + 44) = *(float*)((byte*)other + 44);
        *(float*)((byte*)self + 48) = *(float*)((byte*)other + 48);
        *(float*)((byte*)self + 52) = *(float*)((byte*)other + 52);
        *(float*)((byte*)self + 56) = *(float*)((byte*)other + 56);
        *(float*)((byte*)self + 60) = *(float*)((byte*)other + 60);
        *(float*)((byte*)self + 64) = *(float*)((byte*)other + 64);
        *(float*)((byte*)self + 68) = *(float*)((byte*)other + 68);
        *(float*)((byte*)self + 72) = *(float*)((byte*)other + 72);
        *(float*)((byte*)self + 76) = *(float*)((byte*)other + 76);
        *(float*)((byte*)self + 80) = *(float*)((byte*)other + 80);
        *(float*)((byte*)self + 84) = *(float*)((byte*)other + 84);
        *(float*)((byte*)self + 88) = *(float*)((byte*)other + 88);
        *(float*)((byte*)self + 92) = *(float*)((byte*)other + 92);
        *(float*)((byte*)self + 96) = *(float*)((byte*)other + 96);
        *(float*)((byte*)self + 100) = *(float*)((byte*)other + 100);
        *(float*)((byte*)self + 104) = *(float*)((byte*)other + 104);
        *(double*)((byte*)self + 112) = *(double*)((byte*)other + 112);
        *(double*)((byte*)self + 120) = *(double*)((byte*)other + 120);
        *(double*)((byte*)self + 128) = *(double*)((byte*)other + 128);
        CopyEffectStore((EffectStore*)((byte*)self + 136), (EffectStore*)((byte*)other + 136));
        return self;
    }

    /// <summary>
    /// The store sits at byte 128 here, after 25 floats at bytes 0 to 96 and three doubles at bytes
    /// 104 to 120.
    /// </summary>
    internal unsafe static void DestroyParticleSystemState(ParticleSystemState* state)
    {
        DestroyEffectStore((EffectStore*)((byte*)state + 128));
    }

    /// <summary>
    /// Same pattern as CopyParticleState on this smaller layout: plain fields bitwise, and the
    /// store at byte 128 through CopyEffectStore, matching DestroyParticleSystemState.
    /// </summary>
    internal unsafe static ParticleSystemState* CopyParticleSystemState(ParticleSystemState* self, ParticleSystemState* other)
    {
        *(float*)self = *(float*)other;
        *(float*)((byte*)self + 4) = *(float*)((byte*)other + 4);
        *(float*)((byte*)self + 8) = *(float*)((byte*)other + 8);
        *(float*)((byte*)self + 12) = *(float*)((byte*)other + 12);
        *(float*)((byte*)self + 16) = *(float*)((byte*)other + 16);
        *(float*)((byte*)self + 20) = *(float*)((byte*)other + 20);
        *(float*)((byte*)self + 24) = *(float*)((byte*)other + 24);
        *(float*)((byte*)self + 28) = *(float*)((byte*)other + 28);
        *(float*)((byte*)self + 32) = *(float*)((byte*)other + 32);
        *(float*)((byte*)self + 36) = *(float*)((byte*)other + 36);
        *(float*)((byte*)self + 40) = *(float*)((byte*)other + 40);
        *(float*)((byte*)self + 44) = *(float*)((byte*)other + 44);
        *(float*)((byte*)self + 48) = *(float*)((byte*)other + 48);
        *(float*)((byte*)self + 52) = *(float*)((byte*)other + 52);
        *(float*)((byte*)self + 56) = *(float*)((byte*)other + 56);
        *(float*)((byte*)self + 60) = *(float*)((byte*)other + 60);
        *(float*)((byte*)self + 64) = *(float*)((byte*)other + 64);
        *(float*)((byte*)self + 68) = *(float*)((byte*)other + 68);
        *(float*)((byte*)self + 72) = *(float*)((byte*)other + 72);
        *(float*)((byte*)self + 76) = *(float*)((byte*)other + 76);
        *(float*)((byte*)self + 80) = *(float*)((byte*)other + 80);
        *(float*)((byte*)self + 84) = *(float*)((byte*)other + 84);
        *(float*)((byte*)self + 88) = *(float*)((byte*)other + 88);
        *(float*)((byte*)self + 92) = *(float*)((byte*)other + 92);
        *(float*)((byte*)self + 96) = *(float*)((byte*)other + 96);
        *(double*)((byte*)self + 104) = *(double*)((byte*)other + 104);
        *(double*)((byte*)self + 112) = *(double*)((byte*)other + 112);
        *(double*)((byte*)self + 120) = *(double*)((byte*)other + 120);
        CopyEffectStore((EffectStore*)((byte*)self + 128), (EffectStore*)((byte*)other + 128));
        return self;
    }

    /// <summary>
    /// Zeroes the two ints at bytes 0 and 4.
    /// </summary>
    internal unsafe static BoundsState* InitBoundsState(BoundsState* state)
    {
        *(int*)state = 0;
        *(int*)((byte*)state + 4) = 0;
        return state;
    }

    /// <summary>
    /// Zeroes the five ints at bytes 0 to 16.
    /// </summary>
    internal unsafe static StatsState* InitStatsState(StatsState* state)
    {
        *(int*)state = 0;
        *(int*)((byte*)state + 4) = 0;
        *(int*)((byte*)state + 8) = 0;
        *(int*)((byte*)state + 12) = 0;
        *(int*)((byte*)state + 16) = 0;
        return state;
    }
}
