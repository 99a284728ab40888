internal unsafe partial class Module1
{
    /// <summary>
    /// Holders in this file share one layout of three 32-bit words: begin at offset 0, end at
    /// offset 4 and capacity limit at offset 8. Pointers are read and written as 4-byte words
    /// throughout, so every offset here assumes 4-byte pointers. This method returns the address of
    /// the end word, so a caller can read it or overwrite it in place.
    /// </summary>
    internal static NativeBlock*** GetEndSlot(CharHolder* holder)
    {
        return (NativeBlock***)((byte*)holder + 4);
    }

    /// <summary>
    /// The holder's own address is the begin slot, because the begin word sits at offset 0.
    /// </summary>
    internal static NativeBlock*** GetBeginSlot(CharHolder* holder)
    {
        return (NativeBlock***)holder;
    }

    internal static NativeBlock*** GetBeginSlotView(CharHolder* holder)
    {
        return (NativeBlock***)holder;
    }

    internal static SlotAllocator* AsRgPointer(CharHolder* holder)
    {
        return (SlotAllocator*)holder;
    }

    /// <summary>
    /// Zeroes the begin, end and capacity words, which leaves an empty holder with no buffer.
    /// Whatever the words pointed to is not freed here, so call it only on fresh storage or after
    /// that buffer has been dealt with.
    /// </summary>
    internal static CharHolder* ResetVector(CharHolder* holder)
    {
        *(int*)holder = 0;
        *(int*)((byte*)holder + 4) = 0;
        *(int*)((byte*)holder + 8) = 0;
        return holder;
    }

    internal static void DestroyRange(RefStack* stack, NativeBlock** first, NativeBlock** last)
    {
    }

    /// <summary>
    /// Returns true when the capacity word at offset 8 differs from the end word at offset 4. It
    /// returns false once end has reached the capacity word.
    /// </summary>
    internal static bool IsAtCapacity(RefStack* stack)
    {
        return *(int*)((byte*)stack + 8) != *(int*)((byte*)stack + 4);
    }

    /// <summary>
    /// Applies the same three-word zeroing as ResetVector to a LinkHandle2.
    /// </summary>
    internal static LinkHandle2* ClearVector(LinkHandle2* handle)
    {
        *(int*)handle = 0;
        *(int*)((byte*)handle + 4) = 0;
        *(int*)((byte*)handle + 8) = 0;
        return handle;
    }

    internal static void DestroyRangeP2(ObjectArrayRef* array, ItemB** first, ItemB** last)
    {
    }

    internal static bool IsAtCapacityQf(ObjectArrayRef* array)
    {
        return *(int*)((byte*)array + 8) != *(int*)((byte*)array + 4);
    }

    internal static PointerArrayRef* ResetVectorQo(PointerArrayRef* array)
    {
        *(int*)array = 0;
        *(int*)((byte*)array + 4) = 0;
        *(int*)((byte*)array + 8) = 0;
        return array;
    }

    internal static void DestroyRangeP1(ObjectArray* array, ItemA** first, ItemA** last)
    {
    }

    internal static bool IsAtCapacityQg(ObjectArray* array)
    {
        return *(int*)((byte*)array + 8) != *(int*)((byte*)array + 4);
    }

    /// <summary>
    /// Only the first 32-bit word of each iterator, the stored pointer, is compared. Two iterators
    /// are therefore equal exactly when they hold the same address.
    /// </summary>
    internal static bool AreEqualValues(ValueIterator* left, ValueIterator* right)
    {
        return *(int*)left == *(int*)right;
    }

    /// <summary>
    /// Overwrites the iterator's pointer word with value and returns the same iterator, so calls
    /// can be chained.
    /// </summary>
    internal static ValueIterator* StoreValue(ValueIterator* iterator, NativeHandle* value, ByteSink2* sink)
    {
        *(NativeHandle**)iterator = value;
        return iterator;
    }

    internal static BytePtrSlot* StorePointer(BytePtrSlot* slot, sbyte* value, ByteSink2* sink)
    {
        *(sbyte**)slot = value;
        return slot;
    }

    /// <summary>
    /// Moves the stored byte pointer back by one byte. Nothing checks it against a buffer start, so
    /// the caller must know that a previous byte exists.
    /// </summary>
    internal static CharRef* StepBack(CharRef* reference)
    {
        *(sbyte**)reference = *(sbyte**)reference - 1;
        return reference;
    }

    internal static sbyte* LoadPointer(CharRef* reference)
    {
        return *(sbyte**)reference;
    }

    internal static CharRef* StorePointerAt(CharRef* reference, sbyte* value, ByteSink2* sink)
    {
        *(sbyte**)reference = value;
        return reference;
    }

    internal static void EnsureCapacity(SizedBuffer* buffer, uint size)
    {
        if (*(uint*)((byte*)buffer + 16) < size)
        {
            @do();
        }
    }

    internal static void NoOpTransfer(FwRef* source, ByteRef* target)
    {
    }

    internal static SlotAllocator* AsRgView(SlotHolder* holder)
    {
        return (SlotAllocator*)holder;
    }

    /// <summary>
    /// Returns the address of the third word, the capacity limit at offset 8.
    /// </summary>
    internal static NativeBlock*** GetCapacitySlot(CharHolder* holder)
    {
        return (NativeBlock***)((byte*)holder + 8);
    }

    internal static NativeBlock*** GetCapacitySlotView(CharHolder* holder)
    {
        return (NativeBlock***)((byte*)holder + 8);
    }

    internal static SlotVector* AsRiView(CharHolder* holder)
    {
        return (SlotVector*)holder;
    }

    internal static SlotVector* AsRiViewAlt(CharHolder* holder)
    {
        return (SlotVector*)holder;
    }

    internal static void ReleaseBuffer(CharHolder* holder)
    {
    }

    internal static void DestroyRangeP0(RefStack* stack, NativeBlock** first, NativeBlock** last)
    {
    }

    /// <summary>
    /// Subtracts the begin word from the capacity word and shifts right by 2. This gives the number
    /// of 4-byte slots between those two addresses. In C# the subtraction binds tighter than the
    /// shift, so the difference is computed first. Example: begin 0x1000 and capacity 0x1028 give
    /// 40 bytes, which is 10 slots.
    /// </summary>
    internal static uint GetElementCount(RefStack* stack)
    {
        return (uint)(*(int*)((byte*)stack + 8) - *(int*)stack >> 2);
    }

    /// <summary>
    /// Forwards to CopyRangeP2 and passes the array reinterpreted as the LinkRange argument that
    /// CopyRangeP2 expects.
    /// </summary>
    internal static void MoveElementsP2(ObjectArrayRef* array, ItemB** first, ItemB** last, ItemB** destination)
    {
        CopyRangeP2(first, last, destination, (LinkRange*)array);
    }

    internal static void MoveElementsP1(ObjectArray* array, ItemA** first, ItemA** last, ItemA** destination)
    {
        CopyRangeP1(first, last, destination, (PointerStorage*)array);
    }

    internal static void CopyFrom(ValueIterator* target, ValueIterator* source)
    {
    }

    /// <summary>
    /// Decrements the stored byte pointer by one in place and returns the same slot.
    /// </summary>
    internal static BytePtrSlot* StepBackAf(BytePtrSlot* slot)
    {
        *(sbyte**)slot = *(sbyte**)slot - 1;
        return slot;
    }

    internal static SlotVector* AsRiViewRh(SlotHolder* holder)
    {
        return (SlotVector*)holder;
    }

    internal static SlotVector* AsRiSlot(SlotHolder* holder)
    {
        return (SlotVector*)holder;
    }

    /// <summary>
    /// Performs the same copy as MoveElementsP2, through CopyRangeP2.
    /// </summary>
    internal static void MoveElementsP2Alloc(ObjectArrayRef* array, ItemB** first, ItemB** last, ItemB** destination, Allocator allocator)
    {
        CopyRangeP2(first, last, destination, (LinkRange*)array);
    }

    internal static void MoveElementsP1Alloc(ObjectArray* array, ItemA** first, ItemA** last, ItemA** destination, Allocator allocator)
    {
        CopyRangeP1(first, last, destination, (PointerStorage*)array);
    }

    /// <summary>
    /// A value record holds a 32-bit type tag at offset 0 and its payload at offset 8. Tag 2 reads
    /// a double and truncates it toward zero through the cast, so 3.9 becomes 3 and -3.9 becomes
    /// -3. Tag 3 reads a 32-bit int and sign-extends it. Tag 4 returns the 64-bit payload
    /// unchanged. Any other tag yields 0, so a stored zero and a non-numeric record give the same
    /// result.
    /// </summary>
    internal static long ReadIntegerValue(NativeHandle* value)
    {
        switch (*(int*)value)
        {
            case 2:
                return (long)(*(double*)((byte*)value + 8));
            case 3:
                return *(int*)((byte*)value + 8);
            case 4:
                return *(long*)((byte*)value + 8);
        }
        return 0L;
    }

    /// <summary>
    /// Simply inverts the result of MatchesName.
    /// </summary>
    internal static bool NotContains(CharBuffer2* buffer, sbyte* name)
    {
        return !MatchesName(buffer, name);
    }

    internal static NativeBlock** GetSlotRef(NativeBlock** slot)
    {
        return slot;
    }

    internal static void ReleaseSlot(SlotAllocator* allocator, NativeBlock** slot)
    {
    }

    internal static NativeBlock** GetSlotRefB(NativeBlock** slot)
    {
        return slot;
    }

    internal static NativeBlock** GetSlotRefC(NativeBlock** slot)
    {
        return slot;
    }

    /// <summary>
    /// Copies the pointer held in source into slot. Whatever slot held before is overwritten
    /// without being released.
    /// </summary>
    internal static void AssignSlot(SlotAllocator* allocator, NativeBlock** slot, NativeBlock** source)
    {
        *slot = *source;
    }

    internal static NativeBlock** GetSlotRefD(NativeBlock** slot)
    {
        return slot;
    }

    internal static void AssignSlotCopy(SlotAllocator* allocator, NativeBlock** slot, NativeBlock** source)
    {
        *slot = *source;
    }

    internal static ItemB** GetSlotRefP2(ItemB** slot)
    {
        return slot;
    }

    internal static void ReleaseSlotP2(LinkRange* range, ItemB** slot)
    {
    }

    internal static ItemB** GetSlotRefP2B(ItemB** slot)
    {
        return slot;
    }

    internal static ItemB** GetSlotRefP2C(ItemB** slot)
    {
        return slot;
    }

    internal static void AssignSlotP2(LinkRange* range, ItemB** slot, ItemB** source)
    {
        *slot = *source;
    }

    internal static ItemB** GetSlotRefP2D(ItemB** slot)
    {
        return slot;
    }

    internal static void AssignSlotP2Copy(LinkRange* range, ItemB** slot, ItemB** source)
    {
        *slot = *source;
    }

    internal static LinkHandle2* ResetVectorFrom(LinkHandle2* handle, LinkRange* range)
    {
        *(int*)handle = 0;
        *(int*)((byte*)handle + 4) = 0;
        *(int*)((byte*)handle + 8) = 0;
        return handle;
    }

    internal static ItemA** GetSlotRefP1(ItemA** slot)
    {
        return slot;
    }

    internal static void ReleaseSlotP1(PointerStorage* storage, ItemA** slot)
    {
    }

    internal static ItemA** GetSlotRefP1B(ItemA** slot)
    {
        return slot;
    }

    internal static ItemA** GetSlotRefP1C(ItemA** slot)
    {
        return slot;
    }

    internal static void AssignSlotP1(PointerStorage* storage, ItemA** slot, ItemA** source)
    {
        *slot = *source;
    }

    internal static HeaderB* AsGnSelf(HeaderB* header)
    {
        return header;
    }

    internal static NativeHandle* AsEcSelf(NativeHandle* value)
    {
        return value;
    }

    /// <summary>
    /// Delegates the copy entirely to b, with target and source in that order.
    /// </summary>
    internal static void CopyValue(CountRef* counter, NativeHandle* target, NativeHandle* source)
    {
        b(target, source);
    }

    internal static sbyte* AsBytePointer(sbyte* text)
    {
        return text;
    }

    internal static CharBuffer2* AsC5Self(CharBuffer2* buffer)
    {
        return buffer;
    }

    /// <summary>
    /// Zeroes the same three words as ResetVector; the tag only selects this overload.
    /// </summary>
    internal static SlotHolder* ResetWithTag(SlotHolder* holder, InitTag tag)
    {
        *(int*)holder = 0;
        *(int*)((byte*)holder + 4) = 0;
        *(int*)((byte*)holder + 8) = 0;
        return holder;
    }

    internal static LinkRangeHolder* ResetWithTagQr(LinkRangeHolder* holder, InitTag tag)
    {
        *(int*)holder = 0;
        *(int*)((byte*)holder + 4) = 0;
        *(int*)((byte*)holder + 8) = 0;
        return holder;
    }

    internal static PointerRangeHolder* ResetWithTagQt(PointerRangeHolder* holder, InitTag tag)
    {
        *(int*)holder = 0;
        *(int*)((byte*)holder + 4) = 0;
        *(int*)((byte*)holder + 8) = 0;
        return holder;
    }

    internal static void NoOpFn(ByteRef* target, ByteRef* source)
    {
    }

    internal static void ReleaseRangeRg(NativeBlock** first, NativeBlock** last, SlotAllocator* allocator)
    {
    }

    /// <summary>
    /// The byte length comes from the pointer difference, so last must not precede first. The
    /// method hands destination, first and that byte count to a. It returns destination advanced by
    /// the same number of bytes, the position just past a block of that length. Example: first
    /// 0x2000 and last 0x200C give 12 bytes (three 4-byte slots); with destination 0x3000 it
    /// returns 0x300C. An empty range gives size 0 and returns destination unchanged.
    /// </summary>
    internal static ItemB** CopyRangeP2(ItemB** first, ItemB** last, ItemB** destination, LinkRange* range)
    {
        uint size = (uint)((byte*)last - (byte*)first);
        a((void*)destination, (void*)first, size);
        return (ItemB**)((byte*)destination + size);
    }

    /// <summary>
    /// Does the same byte-length computation and return arithmetic as CopyRangeP2, for ItemA slots.
    /// </summary>
    internal static ItemA** CopyRangeP1(ItemA** first, ItemA** last, ItemA** destination, PointerStorage* storage)
    {
        uint size = (uint)((byte*)last - (byte*)first);
        a((void*)destination, (void*)first, size);
        return (ItemA**)((byte*)destination + size);
    }

    internal static SlotVector* ResetRi(SlotVector* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    /// <summary>
    /// Computes a grown slot count: the current slot count (capacity word minus begin word, divided
    /// by 4) plus half of it, but never less than required. Example: a capacity of 10 gives growth
    /// 5 and grown 15; a required value of 12 returns 15, and 20 returns 20. If adding the half
    /// would pass 1073741823, the request itself is returned. A capacity of 0 gives grown 0, so
    /// required always wins.
    /// </summary>
    internal static uint ComputeGrowCapacity(RefStack* stack, uint required)
    {
        uint capacity = (uint)(*(int*)((byte*)stack + 8) - *(int*)stack >> 2);
        uint growth = capacity >> 1;
        if (capacity > 1073741823u - growth)
        {
            return required;
        }
        uint grown = growth + capacity;
        return grown >= required ? grown : required;
    }

    internal static void InsertRangeP0(RefStack* stack, NativeBlock** first, NativeBlock** last, NativeBlock** destination)
    {
        CopyRangeP0(first, last, destination, (SlotAllocator*)stack);
    }

    internal static NativeBlock** InsertRangeP0Ret(RefStack* stack, NativeBlock** first, NativeBlock** last, NativeBlock** destination)
    {
        return CopyRangeP0(first, last, destination, (SlotAllocator*)stack);
    }

    /// <summary>
    /// 1073741823 is the largest count whose byte size as 4-byte slots, count &lt;&lt; 2 =
    /// 4294967292, still fits in a uint. AllocateSlots and the ComputeGrowCapacity methods use the
    /// same limit.
    /// </summary>
    internal static uint GetMaxElementCount(RefStack* stack)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Converts a slot count to bytes with a shift. A count above the limit would wrap under that
    /// shift, so size is forced to uint.MaxValue instead of a small wrapped number. Sizes of 4096
    /// bytes or more go to AllocateAligned and smaller nonzero sizes go to due. Zero returns null
    /// without calling either. Example: count 1024 gives 4096 bytes and takes the AllocateAligned
    /// path, while count 3 gives 12 bytes and takes due.
    /// </summary>
    internal static NativeBlock** AllocateSlots(SlotAllocator* allocator, uint count)
    {
        uint size = count << 2;
        if (count > 1073741823u)
        {
            size = uint.MaxValue;
        }
        void* memory;
        if (size >= 4096u)
        {
            memory = AllocateAligned(size);
        }
        else if (size != 0u)
        {
            memory = due(size);
        }
        else
        {
            memory = null;
        }
        return (NativeBlock**)memory;
    }

    internal static SlotAllocator* GetSlotRgSelf(SlotAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Applies the same growth rule as ComputeGrowCapacity, reading the ObjectArrayRef's words at
    /// offsets 0 and 8.
    /// </summary>
    internal static uint ComputeGrowCapacityQf(ObjectArrayRef* array, uint required)
    {
        uint capacity = (uint)(*(int*)((byte*)array + 8) - *(int*)array >> 2);
        uint growth = capacity >> 1;
        if (capacity > 1073741823u - growth)
        {
            return required;
        }
        uint grown = growth + capacity;
        return grown >= required ? grown : required;
    }

    internal static ItemB** InsertRangeP2(ObjectArrayRef* array, ItemB** first, ItemB** last, ItemB** destination)
    {
        return CopyRangeP2(first, last, destination, (LinkRange*)array);
    }

    /// <summary>
    /// Applies the same growth rule again, for ObjectArray.
    /// </summary>
    internal static uint ComputeGrowCapacityQg(ObjectArray* array, uint required)
    {
        uint capacity = (uint)(*(int*)((byte*)array + 8) - *(int*)array >> 2);
        uint growth = capacity >> 1;
        if (capacity > 1073741823u - growth)
        {
            return required;
        }
        uint grown = growth + capacity;
        return grown >= required ? grown : required;
    }

    internal static ItemA** InsertRangeP1(ObjectArray* array, ItemA** first, ItemA** last, ItemA** destination)
    {
        return CopyRangeP1(first, last, destination, (PointerStorage*)array);
    }

    internal static PointerStorage* AsQnSelf(PointerStorage* storage)
    {
        return storage;
    }

    internal static uint GetMaxElementCountRg(SlotAllocator* allocator)
    {
        return 1073741823u;
    }

    internal static SlotAllocator* AsRgFromRf(CharHolder* holder)
    {
        return (SlotAllocator*)holder;
    }

    internal static void InsertRangeP0Alloc(RefStack* stack, NativeBlock** first, NativeBlock** last, NativeBlock** destination, Allocator allocator)
    {
        CopyRangeP0(first, last, destination, (SlotAllocator*)stack);
    }

    internal static SlotAllocator* AsRgFromRh(SlotHolder* holder)
    {
        return (SlotAllocator*)holder;
    }

    internal static LinkRange* AsQkSelf(LinkRange* range)
    {
        return range;
    }

    internal static LinkRangeHolder* ResetQr(LinkRangeHolder* holder, Allocator3 allocator, LinkRange* range)
    {
        *(int*)holder = 0;
        *(int*)((byte*)holder + 4) = 0;
        *(int*)((byte*)holder + 8) = 0;
        return holder;
    }

    internal static void CopyFn(ByteRef* target, ByteRef* source, CopyFlag flag)
    {
    }

    internal static void ReleaseRangeRgAlloc(NativeBlock** first, NativeBlock** last, SlotAllocator* allocator, Allocator tag)
    {
    }

    internal static CharPtrRef* AsBsSelfP2(CharPtrRef* guard, ItemB*** first, ItemB*** last)
    {
        return guard;
    }

    /// <summary>
    /// Performs the same copy as CopyRangeP2 and returns the position after the copied bytes.
    /// </summary>
    internal static ItemB** CopyRangeP2Ext(ItemB** first, ItemB** last, ItemB** destination, LinkRange* range, CharPtrRef guard, Allocator allocator)
    {
        uint size = (uint)((byte*)last - (byte*)first);
        a((void*)destination, (void*)first, size);
        return (ItemB**)((byte*)destination + size);
    }

    internal static CharPtrRef* AsBsSelfP1(CharPtrRef* guard, ItemA*** first, ItemA*** last)
    {
        return guard;
    }

    internal static ItemA** CopyRangeP1Ext(ItemA** first, ItemA** last, ItemA** destination, PointerStorage* storage, CharPtrRef guard, Allocator allocator)
    {
        uint size = (uint)((byte*)last - (byte*)first);
        a((void*)destination, (void*)first, size);
        return (ItemA**)((byte*)destination + size);
    }

    /// <summary>
    /// Performs the same copy as CopyRangeP2, for NativeBlock slots; the Insert and Move wrappers
    /// above route here.
    /// </summary>
    internal static NativeBlock** CopyRangeP0(NativeBlock** first, NativeBlock** last, NativeBlock** destination, SlotAllocator* allocator)
    {
        uint size = (uint)((byte*)last - (byte*)first);
        a((void*)destination, (void*)first, size);
        return (NativeBlock**)((byte*)destination + size);
    }

    /// <summary>
    /// Reads the 32-bit value stored at each address, treats both as pointers and returns their
    /// distance in 4-byte slots. Example: stored values 0x1000 and 0x1010 are 16 bytes apart, which
    /// gives 4. The result is negative when the value behind last is lower.
    /// </summary>
    internal static int CountSlotsBetween(NativeBlock*** first, NativeBlock*** last)
    {
        return *(int*)last - *(int*)first >> 2;
    }

    /// <summary>
    /// Copies the position at offset 4 into offset 0 and returns it, so both positions agree
    /// afterwards.
    /// </summary>
    internal static ItemB** LoadSlotFromEnd(SlotCursor* cursor)
    {
        ItemB** end = *(ItemB***)((byte*)cursor + 4);
        *(ItemB***)cursor = end;
        return end;
    }

    internal static void ReleaseRk(SlotCursor* cursor)
    {
    }

    /// <summary>
    /// Sets up the cursor: offsets 0 and 4 both start at position, and offset 8 holds range.
    /// LoadSlotFromEnd later copies offset 4 back into offset 0.
    /// </summary>
    internal static SlotCursor* InitRk(SlotCursor* cursor, ItemB** position, LinkRange* range)
    {
        *(ItemB***)cursor = position;
        *(ItemB***)((byte*)cursor + 4) = position;
        *(LinkRange**)((byte*)cursor + 8) = range;
        return cursor;
    }

    internal static NativeBlock** GetSlotRefE(NativeBlock** slot)
    {
        return slot;
    }

    internal static int CountSlotsBetweenBo(NativeBlock*** first, NativeBlock*** last, CountTag tag)
    {
        return *(int*)last - *(int*)first >> 2;
    }

    internal static NativeBlock** GetSlotRefAt(NativeBlock** slot, int offset)
    {
        return slot;
    }

    internal static CharPtrRef* AsBsSelfP0(CharPtrRef* guard, NativeBlock*** first, NativeBlock*** last)
    {
        return guard;
    }

    internal static NativeBlock** CopyRangeP0Ext(NativeBlock** first, NativeBlock** last, NativeBlock** destination, SlotAllocator* allocator, CharPtrRef guard, Allocator tag)
    {
        uint size = (uint)((byte*)last - (byte*)first);
        a((void*)destination, (void*)first, size);
        return (NativeBlock**)((byte*)destination + size);
    }

    /// <summary>
    /// Writes value into the slot that the pointer addresses, replacing any earlier pointer there.
    /// </summary>
    internal static void StoreSlot(NativeBlock*** slot, NativeBlock** value)
    {
        *slot = value;
    }

    internal static NativeBlock** CopyRangeP0Plain(NativeBlock** first, NativeBlock** last, NativeBlock** destination)
    {
        uint size = (uint)((byte*)last - (byte*)first);
        a((void*)destination, (void*)first, size);
        return (NativeBlock**)((byte*)destination + size);
    }

    /// <summary>
    /// bnq receives the 16-byte area starting at offset 44, together with text and uint.MaxValue.
    /// Byte 59 is the last byte of that area (44 + 15). Writing zero there leaves the area
    /// zero-terminated whatever bnq placed in it.
    /// </summary>
    internal static void SetInlineText(NameBuffer* buffer, sbyte* text)
    {
        bnq((sbyte*)((byte*)buffer + 44), 16u, text, uint.MaxValue);
        *((sbyte*)buffer + 59) = 0;
    }

    /// <summary>
    /// Returns the constant 128 without reading the buffer.
    /// </summary>
    internal static uint GetInlineCapacity(NameBuffer* buffer)
    {
        return 128u;
    }

    /// <summary>
    /// Scans at most length bytes from buffer for the first byte equal to *value. It returns a
    /// pointer to that byte, or null if none is found. Length 0 returns before value is
    /// dereferenced. remaining counts the bytes still to inspect, including the current one, so the
    /// scan stops after exactly length bytes. Example: in "abc" with length 3, value 'c' is found
    /// at index 2; for 'x', remaining steps through 3, 2, 1 and the method returns null.
    /// </summary>
    internal static sbyte* FindByteIn(sbyte* buffer, uint length, sbyte* value)
    {
        if (length == 0u)
        {
            return null;
        }
        sbyte target = *value;
        sbyte* cursor = buffer;
        uint remaining = length;
        while (*cursor != target)
        {
            if (remaining == 1u)
            {
                return null;
            }
            remaining--;
            cursor++;
        }
        return cursor;
    }

    internal static double PositiveInfinityValue()
    {
        return double.PositiveInfinity;
    }

    internal static double QuietNaNValue()
    {
        return System.BitConverter.Int64BitsToDouble(9221120237041090560L);
    }

    internal static double SignalingNaNValue()
    {
        return System.BitConverter.Int64BitsToDouble(9221120237041090561L);
    }

    /// <summary>
    /// Passes the buffer through cbx and returns bjp applied to that result.
    /// </summary>
    internal static CharBuffer2* GetRootNode(CharBuffer2* buffer)
    {
        return bjp(cbx(buffer));
    }

    /// <summary>
    /// Writes tag 4 and the 64-bit number at offset 8, the layout that ReadIntegerValue reads back
    /// for tag 4. After StoreInt64(v, 42), ReadIntegerValue(v) returns 42.
    /// </summary>
    internal static NativeHandle* StoreInt64(NativeHandle* value, long number)
    {
        *(int*)value = 4;
        *(long*)((byte*)value + 8) = number;
        return value;
    }

    /// <summary>
    /// Reinterprets the 8-byte payload at offset 8 as a pointer. The tag is not checked, so the
    /// caller must already know the record holds a pointer.
    /// </summary>
    internal static Matrix4* GetPayloadPointer(NativeHandle* value)
    {
        return *(Matrix4**)((byte*)value + 8);
    }

    internal static CharBuffer2* GetPayloadRef(NativeHandle* value)
    {
        return *(CharBuffer2**)((byte*)value + 8);
    }

    internal static Matrix4* GetPayloadPointerAlt(NativeHandle* value)
    {
        return *(Matrix4**)((byte*)value + 8);
    }

    internal static bool IsMatchingType(ValueHolder* holder, ByteBuffer* buffer)
    {
        return cnn(holder, buffer);
    }

    /// <summary>
    /// Maps the tag at offset 0 to a fixed code by table: 2→1, 5→2, 7→3, 6→4, 1→8, 0→10, 3→16,
    /// 4→18, and any other tag gives 6. The codes are not computed from the tags, so each new tag
    /// needs its own case.
    /// </summary>
    internal static sbyte GetTypeSize(NativeHandle* value)
    {
        switch (*(int*)value)
        {
            case 2:
                return 1;
            case 5:
                return 2;
            case 7:
                return 3;
            case 6:
                return 4;
            case 1:
                return 8;
            case 0:
                return 10;
            case 3:
                return 16;
            case 4:
                return 18;
            default:
                return 6;
        }
    }

    /// <summary>
    /// Length is cast to int before the call, so values above int.MaxValue arrive negative.
    /// </summary>
    internal static bool ContainsType(sbyte* text, uint length, ValueHolder* holder)
    {
        return a(text, (int)length, holder);
    }

    /// <summary>
    /// Loads the pointer stored at args and returns the address 16 bytes past it.
    /// </summary>
    internal static FrameTail* GetFieldAfterHeader(ArgBlock* args)
    {
        return (FrameTail*)(*(byte**)args + 16);
    }

    /// <summary>
    /// Copies only the first 32-bit word of context into target.
    /// </summary>
    internal static ArgBlock* CopyHandle(FrameContext* context, ArgBlock* target)
    {
        *(int*)target = *(int*)context;
        return target;
    }

    internal static NativeHandle* GetValueHandle(ValueCursor* cursor)
    {
        return *(NativeHandle**)cursor;
    }

    internal static bool IsLessThan(ByteSink* left, ByteSink* right)
    {
        return *(uint*)left < *(uint*)right;
    }

    internal static sbyte* GetAlPointer(ByteSink* sink)
    {
        return *(sbyte**)sink;
    }

    internal static BufferRef* StoreEf(BufferRef* reference, ByteBuffer* buffer)
    {
        *(ByteBuffer**)reference = buffer;
        return reference;
    }

    /// <summary>
    /// Returns true when the words at offsets 0 and 4 are equal. LoadFirstPointer and
    /// LoadSecondPointer copy these same two words into a cursor.
    /// </summary>
    internal static bool IsEndReached(EntryList2* list)
    {
        return *(int*)list == *(int*)((byte*)list + 4);
    }

    internal static ValueCursor* LoadSecondPointer(EntryList2* list, ValueCursor* cursor)
    {
        *(int*)cursor = *(int*)((byte*)list + 4);
        return cursor;
    }

    internal static ValueCursor* LoadFirstPointer(EntryList2* list, ValueCursor* cursor)
    {
        *(int*)cursor = *(int*)list;
        return cursor;
    }

    internal static bool IsNotEqualAf(BytePtrSlot* left, BytePtrSlot* right)
    {
        return *(int*)left != *(int*)right;
    }

    internal static bool IsEqualAf(BytePtrSlot* left, BytePtrSlot* right)
    {
        return *(int*)left == *(int*)right;
    }

    /// <summary>
    /// Increments the stored byte pointer in place, the opposite of StepBackAf.
    /// </summary>
    internal static BytePtrSlot* StepForwardAf(BytePtrSlot* slot)
    {
        *(sbyte**)slot = *(sbyte**)slot + 1;
        return slot;
    }

    /// <summary>
    /// Clears only the first word, the stored pointer, to zero.
    /// </summary>
    internal static BytePtrSlot* ResetAf(BytePtrSlot* slot)
    {
        *(int*)slot = 0;
        return slot;
    }

    /// <summary>
    /// Measures text up to its first zero byte, then picks where the character data is. When the
    /// word at offset 20 is 16 or more, offset 0 holds a pointer to the data; below 16 the bytes
    /// are stored at offset 0 itself. The word at offset 16 gives the buffer length passed to a,
    /// along with start and the measured text length. Example: text "ab" gives textLength 2.
    /// </summary>
    internal static uint FindStringInBuffer(CharBuffer2* buffer, sbyte* text, uint start)
    {
        sbyte* end = text;
        while (*end != 0)
        {
            end++;
        }
        int textLength = (int)(end - text);
        sbyte* data = (sbyte*)buffer;
        if (*(uint*)((byte*)buffer + 20) >= 16u)
        {
            data = *(sbyte**)buffer;
        }
        Allocator tag = default(Allocator);
        return a(data, *(uint*)((byte*)buffer + 16), start, text, (uint)textLength, tag);
    }

    /// <summary>
    /// Chooses the data the same way as FindStringInBuffer but searches through FindSubsequence.
    /// The result is the match index, or uint.MaxValue when there is no match.
    /// </summary>
    internal static uint FindStringIndex(CharBuffer2* buffer, sbyte* text, uint start)
    {
        sbyte* end = text;
        while (*end != 0)
        {
            end++;
        }
        int textLength = (int)(end - text);
        sbyte* data = (sbyte*)buffer;
        if (*(uint*)((byte*)buffer + 20) >= 16u)
        {
            data = *(sbyte**)buffer;
        }
        return FindSubsequence(data, *(uint*)((byte*)buffer + 16), start, text, (uint)textLength);
    }

    /// <summary>
    /// Stores the data start plus the length word at offset 16, the position one past the last
    /// byte. The data start is chosen by the same offset-20 test used in FindStringInBuffer.
    /// </summary>
    internal static BytePtrSlot* GetEndPointer(CharBuffer2* buffer, BytePtrSlot* result)
    {
        sbyte* data = (sbyte*)buffer;
        if (*(uint*)((byte*)buffer + 20) >= 16u)
        {
            data = *(sbyte**)buffer;
        }
        *(sbyte**)result = data + *(int*)((byte*)buffer + 16);
        return result;
    }

    /// <summary>
    /// Stores the data start chosen by the offset-20 test; together with GetEndPointer this yields
    /// a begin–end pair over the bytes.
    /// </summary>
    internal static BytePtrSlot* GetBeginPointer(CharBuffer2* buffer, BytePtrSlot* result)
    {
        sbyte* data = (sbyte*)buffer;
        if (*(uint*)((byte*)buffer + 20) >= 16u)
        {
            data = *(sbyte**)buffer;
        }
        *(sbyte**)result = data;
        return result;
    }

    internal static CharRef* GetBeginPointerAh(CharBuffer2* buffer, CharRef* result)
    {
        sbyte* data = (sbyte*)buffer;
        if (*(uint*)((byte*)buffer + 20) >= 16u)
        {
            data = *(sbyte**)buffer;
        }
        *(sbyte**)result = data;
        return result;
    }

    internal static CharBuffer2* ReserveSize(CharBuffer2* buffer, uint size)
    {
        if (*(uint*)((byte*)buffer + 16) < size)
        {
            @do();
        }
        bnb(buffer, size);
        return buffer;
    }

    internal static FrameTail* AsEjSelf(FrameTail* tail)
    {
        return tail;
    }

    internal static FrameRef* ClearEk(FrameRef* frame)
    {
        c((GuardBase*)frame);
        return frame;
    }

    internal static ResultRef* CopyRp(FrameContext* context, ResultRef* result, CharBuffer2* name)
    {
        a(context, result, name);
        return result;
    }

    /// <summary>
    /// Advances the cursor by 16 bytes. That is one record of the layout read by ReadIntegerValue
    /// and written by StoreInt64: a tag at offset 0 and an 8-byte payload at offset 8.
    /// </summary>
    internal static ValueCursor* AdvanceRo(ValueCursor* cursor)
    {
        *(byte**)cursor = *(byte**)cursor + 16;
        return cursor;
    }

    internal static ValueCursor* StoreRoValue(ValueCursor* cursor, NativeHandle* value, ByteSink2* sink)
    {
        *(NativeHandle**)cursor = value;
        return cursor;
    }

    internal static void CopyAl(ByteSink* target, ByteSink* source)
    {
    }

    /// <summary>
    /// Treats the low 32 bits of the stored pointer as an integer and subtracts a byte offset from
    /// it.
    /// </summary>
    internal static ByteSink* SubtractAl(ByteSink* sink, int offset)
    {
        *(int*)sink = *(int*)sink - offset;
        return sink;
    }

    internal static ByteSink* AddAl(ByteSink* sink, int offset)
    {
        *(int*)sink = *(int*)sink + offset;
        return sink;
    }

    internal static ByteSink* IncrementAl(ByteSink* sink)
    {
        *(int*)sink = *(int*)sink + 1;
        return sink;
    }

    internal static void CopyAf(BytePtrSlot* target, BytePtrSlot* source)
    {
    }

    /// <summary>
    /// Returns the byte distance between two stored pointers, read as 32-bit ints; it is positive
    /// when left lies further along.
    /// </summary>
    internal static int DifferenceAf(BytePtrSlot* left, BytePtrSlot* right)
    {
        return *(int*)left - *(int*)right;
    }

    /// <summary>
    /// Moves the stored pointer forward by offset bytes; a negative offset moves it back.
    /// </summary>
    internal static BytePtrSlot* AdvanceAf(BytePtrSlot* slot, int offset)
    {
        *(int*)slot = *(int*)slot + offset;
        return slot;
    }

    internal static void NoOpAl(ByteSink* sink, int offset)
    {
    }

    internal static CharRef* AdvanceAh(CharRef* reference, int offset)
    {
        *(int*)reference = *(int*)reference + offset;
        return reference;
    }

    internal static void CopyBytePtrs(sbyte** target, sbyte** source)
    {
    }

    internal static sbyte* GetAhPointer(CharRef* reference)
    {
        return *(sbyte**)reference;
    }

    internal static sbyte* GetAfPointer(BytePtrSlot* slot)
    {
        return *(sbyte**)slot;
    }

    internal static IntHandle* AssignHjFromAi(IntHandle* handle, IntSlot* slot)
    {
        *(int*)handle = *(int*)slot;
        return handle;
    }

    internal static void ProcessRangeEf(ByteBuffer* buffer, sbyte* first, sbyte* last)
    {
        AllocationTag tag = default(AllocationTag);
        a(buffer, first, last, tag);
    }

    internal static HeaderH* AsGfSelf(HeaderH* header)
    {
        return header;
    }

    internal static HeaderB* AsGnSelfAlt(HeaderB* header)
    {
        return header;
    }

    internal static MatrixResult* CopyHkFromEe(Matrix4* matrix, MatrixResult* result, CharBuffer2* name)
    {
        bni(matrix, result, name);
        return result;
    }

    /// <summary>
    /// Returns the index of the first occurrence of the count-byte pattern at or after start in a
    /// buffer of length bytes, or uint.MaxValue. The test checks count &gt; length first, so length
    /// - count cannot wrap. An empty pattern matches at start whenever start is within bounds.
    /// </summary>
    internal static uint FindSubsequence(sbyte* buffer, uint length, uint start, sbyte* pattern, uint count)
    {
        if (count > length || start > length - count)
        {
            return uint.MaxValue;
        }
        if (count == 0u)
        {
            return start;
        }
        // Candidate start positions run from start up to length - count inclusive. last is one
        // past that range, so no candidate's match can run past the buffer end.
        sbyte* last = buffer + (length - count + 1);
        sbyte* cursor = buffer + start;
        sbyte first = *pattern;
        while (true)
        {
            // Jumps to the next byte equal to the pattern's first byte; the full comparison
            // follows from there.
            cursor = FindByteIn(cursor, (uint)(last - cursor), &first);
            if (cursor == null)
            {
                return uint.MaxValue;
            }
            uint index = 0u;
            // Compares bytes as unsigned values and stops at the first mismatch.
            while (index < count && *(byte*)(cursor + index) == *(byte*)(pattern + index))
            {
                index++;
            }
            if (index == count)
            {
                // Example: for buffer "hello", length 5, pattern "ll", count 2 and start 0, last
                // is offset 4. FindByteIn finds 'l' at 2, both bytes match and the method returns
                // 2.
                return (uint)(cursor - buffer);
            }
            // After a failed comparison the search resumes one byte later, so overlapping
            // candidates are still found. Example: in "aaab", pattern "aab" fails at 0 and then
            // matches at 1.
            cursor++;
        }
    }

    internal static SizedBuffer* AsF4Self(SizedBuffer* buffer)
    {
        return buffer;
    }

    internal static sbyte* AsBytePointerAlt(sbyte* text)
    {
        return text;
    }

    internal static void CopyAfPair(BytePtrSlot* target, BytePtrSlot* source)
    {
    }

    internal static FrameTail* AsEjSelfAlt(FrameTail* tail)
    {
        return tail;
    }

    /// <summary>
    /// The set is a 256-byte table indexed by byte value. Casting through byte maps negative sbyte
    /// values to 128–255 instead of producing a negative index.
    /// </summary>
    internal static bool HasByteFlag(ByteSet* set, sbyte value)
    {
        return ((byte*)set)[(byte)value] != 0;
    }

    /// <summary>
    /// Sets the table entry to 1 for each byte in the range from first up to last, excluding last.
    /// Entries are never cleared, so marks from earlier calls remain. Equal pointers mark nothing,
    /// and the method returns true in every case.
    /// </summary>
    internal static bool MarkByteRange(ByteSet* set, sbyte* first, sbyte* last)
    {
        while (first != last)
        {
            ((byte*)set)[(byte)(*first)] = 1;
            first++;
        }
        return true;
    }

    /// <summary>
    /// Decrements the stored word in place, so the handle itself moves back one byte.
    /// </summary>
    internal static IntHandle* StepBackHj(IntHandle* handle)
    {
        *(int*)handle = *(int*)handle - 1;
        return handle;
    }

    /// <summary>
    /// Returns the stored pointer minus one but leaves the handle unchanged, unlike StepBackHj,
    /// which writes the decrement back.
    /// </summary>
    internal static sbyte* GetHjPreviousPointer(IntHandle* handle)
    {
        return *(sbyte**)handle - 1;
    }

    internal static sbyte* GetAfValuePointer(BytePtrSlot* slot)
    {
        return *(sbyte**)slot;
    }

    internal static sbyte* GetAhValuePointer(CharRef* reference)
    {
        return *(sbyte**)reference;
    }

    internal static sbyte* AsSbyteSelf(sbyte* text)
    {
        return text;
    }

    /// <summary>
    /// Returns the index of the first byte at or after start that is not among the count bytes of
    /// chars. It returns uint.MaxValue when start is not below length or when every remaining byte
    /// is in chars. With count 0 no byte is excluded, so the result is start whenever start is
    /// below length. Example: for "  ab", chars " ", count 1 and start 0, the result is 2.
    /// </summary>
    internal static uint FindByteNotIn(sbyte* buffer, uint length, uint start, sbyte* chars, uint count, CopyFlag flag)
    {
        if (start < length)
        {
            sbyte* end = buffer + length;
            for (sbyte* cursor = buffer + start; cursor < end; cursor++)
            {
                if (count == 0u || FindByteIn(chars, count, cursor) == null)
                {
                    return (uint)(cursor - buffer);
                }
            }
        }
        return uint.MaxValue;
    }

    internal static void CopyBytePtrsBg(sbyte** target, sbyte** source, CopyFlag flag)
    {
    }

    internal static void CopyAh(CharRef* target, CharRef* source)
    {
    }

    internal static void AssignAhFromPtr(CharRef* reference, sbyte** source)
    {
        *(sbyte**)reference = *source;
    }

    internal static void AssignAfFromPtr(BytePtrSlot* slot, sbyte** source)
    {
        *(sbyte**)slot = *source;
    }

    internal static void CopyAi(IntSlot* target, IntSlot* source)
    {
    }

    /// <summary>
    /// Copies the slot's first 32-bit word into the handle and returns the handle; this is the
    /// reverse direction of AssignHjFromAi.
    /// </summary>
    internal static IntHandle* ExportAiToHj(IntSlot* slot, IntHandle* handle)
    {
        *(int*)handle = *(int*)slot;
        return handle;
    }

    /// <summary>
    /// Compares only the first 32-bit word of each handle.
    /// </summary>
    internal static bool IsNotEqualHj(IntHandle* left, IntHandle* right)
    {
        return *(int*)left != *(int*)right;
    }
}
