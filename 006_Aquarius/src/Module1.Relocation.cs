internal partial class Module1
{
    /// <summary>
    /// Headers handled in this file hold three 32-bit ints: a begin address at offset 0, an end
    /// address at offset 4 and a capacity-end address at offset 8. The count is the byte distance
    /// from begin to end divided by the 4-byte element size. For example, begin 1000 and end 1012
    /// give 12 &gt;&gt; 2 = 3. An all-zero header gives 0.
    /// </summary>
    internal static unsafe uint GetCount(IndexPointer* pointer)
    {
        return (uint)((((int*)pointer)[1] - ((int*)pointer)[0]) >> 2);
    }

    /// <summary>
    /// Drops the last element by moving the end address back 4 bytes, for example from 1012 to
    /// 1008. Nothing is destroyed and capacity stays the same. The caller must make sure at least
    /// one element is present, because end is not checked against begin before it is lowered.
    /// </summary>
    internal static unsafe void ShrinkEndByOne(IndexPointer* pointer)
    {
        ((int*)pointer)[1] = ((int*)pointer)[1] + -4;
    }

    /// <summary>
    /// Hands the element to PushBackElement with the header unchanged, so the append logic and any
    /// growth live in that method.
    /// </summary>
    internal static unsafe void ResetWithBuffer(IndexPointer* pointer, ElementRef2** element)
    {
        PushBackElement(pointer, element);
    }

    /// <summary>
    /// Passes the header to DestroyStorage, which decides what happens to the block the header
    /// refers to.
    /// </summary>
    internal static unsafe void ResetStorage(IndexPointer* pointer)
    {
        DestroyStorage(pointer);
    }

    /// <summary>
    /// Zeroes begin, end and capacity end, which leaves an empty header that refers to no block. It
    /// returns the same pointer so the call can be used inside an expression.
    /// </summary>
    internal static unsafe IndexPointer* Initialize(IndexPointer* pointer)
    {
        ((int*)pointer)[0] = 0;
        ((int*)pointer)[1] = 0;
        ((int*)pointer)[2] = 0;
        return pointer;
    }

    /// <summary>
    /// The header's first int holds the address of a buffer, and the data begins 8 bytes past that
    /// address. For example, a stored address of 5000 yields 5008. GetDataPointer computes the same
    /// address.
    /// </summary>
    internal static unsafe BlockRef* GetDataStart(BufferHeader2* header)
    {
        return (BlockRef*)(*(int*)header + 8);
    }

    /// <summary>
    /// Slots are 16 bytes wide, and the list's first int holds the base address. For example, index
    /// 3 resolves to base + 48. There is no bounds check, so the caller must keep the index below
    /// the number of slots.
    /// </summary>
    internal static unsafe ItemRef* GetSlotAt(ItemList* list, uint index)
    {
        return (ItemRef*)((int)(index * 16u) + *(int*)list);
    }

    /// <summary>
    /// Copies the buffer's end field at offset 4 into result and returns result. Together with
    /// GetRangeStart it gives a begin/end pair of cursors over the buffer's contents.
    /// </summary>
    internal static unsafe Pointer* GetRangeEnd(ContourBuffer* buffer, Pointer* result)
    {
        *(int*)result = ((int*)buffer)[1];
        return result;
    }

    /// <summary>
    /// Copies the begin field at offset 0 into result, which is the cursor paired with GetRangeEnd.
    /// </summary>
    internal static unsafe Pointer* GetRangeStart(ContourBuffer* buffer, Pointer* result)
    {
        *(int*)result = ((int*)buffer)[0];
        return result;
    }

    /// <summary>
    /// Copies the store's end field at offset 4 into the KeyRef2 cursor, for use as the stop value
    /// when AdvancePointer walks the store.
    /// </summary>
    internal static unsafe KeyRef2* GetTargetEnd(EffectStore* store, KeyRef2* result)
    {
        *(int*)result = ((int*)store)[1];
        return result;
    }

    /// <summary>
    /// Copies the store's begin field at offset 0 into the cursor. This is the start position that
    /// AdvancePointer then moves forward in 40-byte steps.
    /// </summary>
    internal static unsafe KeyRef2* GetTargetStart(EffectStore* store, KeyRef2* result)
    {
        *(int*)result = ((int*)store)[0];
        return result;
    }

    /// <summary>
    /// Vector33 is three consecutive floats: X at offset 0, Y at 4 and Z at 8. This accessor
    /// returns the address of Z, so the caller can read it or write it in place.
    /// </summary>
    internal static unsafe float* GetZ(Vector33* vector)
    {
        return (float*)((byte*)vector + 8);
    }

    /// <summary>
    /// Returns the address of the Y float, 4 bytes in.
    /// </summary>
    internal static unsafe float* GetY(Vector33* vector)
    {
        return (float*)((byte*)vector + 4);
    }

    /// <summary>
    /// X is the first float, so the vector's own address is returned.
    /// </summary>
    internal static unsafe float* GetX(Vector33* vector)
    {
        return (float*)vector;
    }

    /// <summary>
    /// Gives the same address as GetZ. The two accessors differ only in name.
    /// </summary>
    internal static unsafe float* GetZConst(Vector33* vector)
    {
        return (float*)((byte*)vector + 8);
    }

    internal static unsafe float* GetYConst(Vector33* vector)
    {
        return (float*)((byte*)vector + 4);
    }

    internal static unsafe float* GetXConst(Vector33* vector)
    {
        return (float*)vector;
    }

    internal static unsafe BlockRef* PassThroughPointer(BlockRef* block)
    {
        return block;
    }

    /// <summary>
    /// Compares the two stored 32-bit addresses, not the data they point to. Two cursors are equal
    /// only when they sit on the same element, which lets a loop using AdvancePointer stop at the
    /// end cursor.
    /// </summary>
    internal static unsafe bool IsSameValue(KeyRef2* left, KeyRef2* right)
    {
        return *(int*)left == *(int*)right;
    }

    /// <summary>
    /// Moves the cursor forward in place by a 40-byte stride and returns it. For example, a cursor
    /// at 5000 moves to 5040. Starting from GetTargetStart, the cursor reaches the value from
    /// GetTargetEnd only when the byte span is a multiple of 40.
    /// </summary>
    internal static unsafe KeyRef2* AdvancePointer(KeyRef2* key)
    {
        *(int*)key = *(int*)key + 40;
        return key;
    }

    /// <summary>
    /// Writes the entry's address into the cursor as a 32-bit int. The cursor is returned for
    /// chaining.
    /// </summary>
    internal static unsafe KeyRef2* AssignPointer(KeyRef2* key, BlockEntry* entry, ByteSink2* sink)
    {
        *(int*)key = (int)entry;
        return key;
    }

    /// <summary>
    /// Compares the stored addresses held by the two KeyRef22 cursors.
    /// </summary>
    internal static unsafe bool IsSameIndex(KeyRef22* left, KeyRef22* right)
    {
        return *(int*)left == *(int*)right;
    }

    /// <summary>
    /// Steps the KeyRef22 cursor by a 12-byte stride. For example, 6000 becomes 6012.
    /// </summary>
    internal static unsafe KeyRef22* AdvanceIndex(KeyRef22* key)
    {
        *(int*)key = *(int*)key + 12;
        return key;
    }

    /// <summary>
    /// Stores the store's address into the pointer slot as a 32-bit int.
    /// </summary>
    internal static unsafe Pointer* AssignPointer(Pointer* pointer, EffectStore* store, ByteSink2* sink)
    {
        *(int*)pointer = (int)store;
        return pointer;
    }

    /// <summary>
    /// Stores the header's address into the output slot as a 32-bit int.
    /// </summary>
    internal static unsafe PointerOut* AssignPointer(PointerOut* pointer, HeaderRef* header, HeaderCore* core)
    {
        *(int*)pointer = (int)header;
        return pointer;
    }

    internal static unsafe HeaderRef** HeaderRefSlot(HeaderPtr* header)
    {
        return (HeaderRef**)header;
    }

    internal static unsafe HeaderCore* HeaderCoreSlot(HeaderPtr* header)
    {
        return (HeaderCore*)header;
    }

    /// <summary>
    /// Returns the address of the end field at offset 4 of a PointerCollection. Callers can then
    /// read or overwrite that field. GetEndRefAlt returns the same address.
    /// </summary>
    internal static unsafe ElementRef2*** GetEndRef(PointerCollection* collection)
    {
        return (ElementRef2***)((byte*)collection + 4);
    }

    internal static unsafe ElementRef2*** GetEndRefAlt(PointerCollection* collection)
    {
        return (ElementRef2***)((byte*)collection + 4);
    }

    /// <summary>
    /// The begin field is at offset 0, so the collection's own address is returned, reinterpreted.
    /// </summary>
    internal static unsafe ElementRef2*** GetBeginRef(PointerCollection* collection)
    {
        return (ElementRef2***)collection;
    }

    internal static unsafe ElementRef2*** GetBeginRefAlt(PointerCollection* collection)
    {
        return (ElementRef2***)collection;
    }

    internal static unsafe ElementStorage* AsElementStorage(PointerCollection* collection)
    {
        return (ElementStorage*)collection;
    }

    /// <summary>
    /// Zeroes all three fields so the collection starts empty with no block.
    /// </summary>
    internal static unsafe PointerCollection* InitializeCollection(PointerCollection* collection)
    {
        ((int*)collection)[0] = 0;
        ((int*)collection)[1] = 0;
        ((int*)collection)[2] = 0;
        return collection;
    }

    internal static unsafe void NoOpRange(IndexPointer* pointer, ElementRef2** begin, ElementRef2** end)
    {
    }

    /// <summary>
    /// Compares capacity end (offset 8) with end (offset 4). The result is true while at least one
    /// unused slot remains past the last element, and false when the block is full or the header is
    /// all zero.
    /// </summary>
    internal static unsafe bool HasElements(IndexPointer* pointer)
    {
        return ((int*)pointer)[2] != ((int*)pointer)[1];
    }

    /// <summary>
    /// Computes the same address as GetDataStart: the stored buffer address plus 8.
    /// </summary>
    internal static unsafe BlockRef* GetDataPointer(BufferHeader2* header)
    {
        return (BlockRef*)(*(int*)header + 8);
    }

    internal static unsafe void NoOpKeyPair(KeyRef2* left, KeyRef2* right)
    {
    }

    internal static unsafe void NoOpIndexPair(KeyRef22* left, KeyRef22* right)
    {
    }

    internal static unsafe KeyRef22* AssignPointer(KeyRef22* key, EffectStore* store, ByteSink2* sink)
    {
        *(int*)key = (int)store;
        return key;
    }

    internal static unsafe HeaderCore* OwnerAsCore(OwnerRef* owner)
    {
        return (HeaderCore*)owner;
    }

    internal static unsafe ElementStorage* AsElementStorage(StorageSource* source)
    {
        return (ElementStorage*)source;
    }

    /// <summary>
    /// Returns the address of the capacity-end field at offset 8.
    /// </summary>
    internal static unsafe ElementRef2*** GetCapacityEndRef(PointerCollection* collection)
    {
        return (ElementRef2***)((byte*)collection + 8);
    }

    internal static unsafe ElementRef2*** GetCapacityEndRefAlt(PointerCollection* collection)
    {
        return (ElementRef2***)((byte*)collection + 8);
    }

    internal static unsafe StorageHandle* AsStorageHandle(PointerCollection* collection)
    {
        return (StorageHandle*)collection;
    }

    internal static unsafe StorageHandle* AsStorageHandleAlt(PointerCollection* collection)
    {
        return (StorageHandle*)collection;
    }

    internal static unsafe void ReleaseCollection(PointerCollection* collection)
    {
    }

    internal static unsafe void NoOpRangeAlt(IndexPointer* pointer, ElementRef2** begin, ElementRef2** end)
    {
    }

    /// <summary>
    /// Measures from begin to capacity end rather than to end, so the result is the number of
    /// allocated slots. For example, begin 1000 and capacity end 1040 give 10 even when only 3
    /// slots are in use.
    /// </summary>
    internal static unsafe uint GetElementCount(IndexPointer* pointer)
    {
        return (uint)((((int*)pointer)[2] - ((int*)pointer)[0]) >> 2);
    }

    internal static unsafe StorageHandle* AsStorageHandle(StorageSource* source)
    {
        return (StorageHandle*)source;
    }

    internal static unsafe StorageHandle* AsStorageHandleAlt(StorageSource* source)
    {
        return (StorageHandle*)source;
    }

    /// <summary>
    /// Copies vertex number index from the entry's vertex array into vertex and reports whether the
    /// index was valid.
    /// </summary>
    internal static unsafe bool TryGetVertex(BlockEntry* entry, int index, Vector33* vertex)
    {
        // A null output or a negative index makes the method return false before the entry is
        // read, and vertex is left unwritten.
        if (vertex != null && index >= 0)
        {
            // The entry keeps a begin/end pair of vertex addresses starting 28 bytes into it.
            BlockVector* vertices = (BlockVector*)((byte*)entry + 28);
            int* bounds = (int*)vertices;
            // The vertex count is the byte span divided by the 12-byte size of three floats. For
            // example, begin 2000 and end 2036 give 3, so only indices 0 to 2 pass.
            if (index < (bounds[1] - bounds[0]) / 12)
            {
                // With begin 2000, index 2 reads from 2024. X, Y and Z are then copied one at a
                // time into the caller's vector.
                Vector33* source = (Vector33*)(index * 12 + bounds[0]);
                *(float*)vertex = *(float*)source;
                *(float*)((byte*)vertex + 4) = *(float*)((byte*)source + 4);
                *(float*)((byte*)vertex + 8) = *(float*)((byte*)source + 8);
                return true;
            }
        }
        return false;
    }

    internal static unsafe HeaderCore* IdentityCore(HeaderCore* core)
    {
        return core;
    }

    internal static unsafe ElementRef2** IdentityElements(ElementRef2** elements)
    {
        return elements;
    }

    internal static unsafe void ReleaseElement(ElementStorage* storage, ElementRef2** element)
    {
    }

    internal static unsafe ElementRef2** IdentityElementsAlt(ElementRef2** elements)
    {
        return elements;
    }

    /// <summary>
    /// Copies one 32-bit address from the source slot into the target slot.
    /// </summary>
    internal static unsafe void CopyElements(ElementStorage* storage, ElementRef2** target, ElementRef2** source)
    {
        *(int*)target = *(int*)source;
    }

    internal static unsafe HandleBlock* IdentityHandleBlock(HandleBlock* block)
    {
        return block;
    }

    internal static unsafe VertexBlock* IdentityVertexBlock(VertexBlock* block)
    {
        return block;
    }

    /// <summary>
    /// Zeroes the three fields. The tag argument only selects this overload and is not read.
    /// </summary>
    internal static unsafe StorageSource* InitializeStorageSource(StorageSource* source, InitTag tag)
    {
        ((int*)source)[0] = 0;
        ((int*)source)[1] = 0;
        ((int*)source)[2] = 0;
        return source;
    }

    internal static unsafe void DestroyElementRange(ElementRef2** begin, ElementRef2** end, ElementStorage* storage)
    {
    }

    /// <summary>
    /// Zeroes the handle's three fields, which leaves it empty.
    /// </summary>
    internal static unsafe StorageHandle* ResetStorageHandle(StorageHandle* handle)
    {
        ((int*)handle)[0] = 0;
        ((int*)handle)[1] = 0;
        ((int*)handle)[2] = 0;
        return handle;
    }

    /// <summary>
    /// Computes the new capacity for a growing array of 4-byte elements. The result is 1.5 times
    /// the current capacity, or requested when that is larger. For example, capacity 10 gives half
    /// 5 and grown 15: requested 12 returns 15, and requested 20 returns 20. An empty header gives
    /// 0 growth, so requested is returned.
    /// </summary>
    internal static unsafe uint ComputeGrowCapacity(IndexPointer* pointer, uint requested)
    {
        // Capacity is measured to capacity end, not to end, so the growth is based on allocated
        // slots.
        uint capacity = (uint)((((int*)pointer)[2] - ((int*)pointer)[0]) >> 2);
        uint half = capacity >> 1;
        // 1073741823 is the largest count whose byte size, count times 4, still fits in 32 bits.
        // Writing the test as a subtraction avoids overflow. If adding half would pass the limit,
        // the method returns requested unchanged. For example, capacity 1000000000 with half
        // 500000000 fails the test and returns requested.
        if (capacity > 1073741823u - half)
        {
            return requested;
        }
        // The check above guarantees this sum stays at or below the maximum.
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
    /// Moves begin..end to destination through CopyRangeToStorage, with the header reinterpreted as
    /// storage.
    /// </summary>
    internal static unsafe void RelocateRange(IndexPointer* pointer, ElementRef2** begin, ElementRef2** end, ElementRef2** destination)
    {
        CopyRangeToStorage(begin, end, destination, (ElementStorage*)pointer);
    }

    /// <summary>
    /// Same move as RelocateRange, but it returns the address just past the last element written.
    /// </summary>
    internal static unsafe ElementRef2** RelocateRangeResult(IndexPointer* pointer, ElementRef2** begin, ElementRef2** end, ElementRef2** destination)
    {
        return CopyRangeToStorage(begin, end, destination, (ElementStorage*)pointer);
    }

    /// <summary>
    /// Reports the fixed element limit used by the growth and allocation checks.
    /// </summary>
    internal static unsafe uint GetMaxCapacity(IndexPointer* pointer)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Allocates room for count 4-byte entries and returns the block, or null for a count of 0.
    /// </summary>
    internal static unsafe ElementRef2** AllocateElements(ElementStorage* storage, uint count)
    {
        uint size = count << 2;
        // For counts above the limit, count << 2 would wrap to a smaller size. For example,
        // 0x40000000 << 2 is 0. The size is therefore forced to uint.MaxValue so the request
        // cannot silently shrink.
        if (1073741823u < count)
        {
            size = uint.MaxValue;
        }
        void* block;
        // Requests of 4096 bytes or more go to AllocateAligned. For example, 1024 elements need
        // exactly 4096 bytes. A count of 1023 needs 4092 bytes and takes the AllocateRaw path
        // instead.
        if (size >= 4096u)
        {
            block = AllocateAligned(size);
        }
        else if (size != 0u)
        {
            block = AllocateRaw(size);
        }
        else
        {
            block = null;
        }
        return (ElementRef2**)block;
    }

    internal static unsafe ElementStorage* IdentityStorage(ElementStorage* storage)
    {
        return storage;
    }

    internal static unsafe uint MaxElementCount(ElementStorage* storage)
    {
        return 1073741823u;
    }

    internal static unsafe ElementStorage* AsElementStorageAlt(PointerCollection* collection)
    {
        return (ElementStorage*)collection;
    }

    /// <summary>
    /// Same copy as RelocateRange. The allocator argument only selects this overload.
    /// </summary>
    internal static unsafe void RelocateRangeTagged(IndexPointer* pointer, ElementRef2** begin, ElementRef2** end, ElementRef2** destination, Allocator allocator)
    {
        CopyRangeToStorage(begin, end, destination, (ElementStorage*)pointer);
    }

    internal static unsafe ElementStorage* AsElementStorageAlt(StorageSource* source)
    {
        return (ElementStorage*)source;
    }

    /// <summary>
    /// Copies the three floats from source into target and returns target, so the call can be
    /// chained.
    /// </summary>
    internal static unsafe Vector33* CopyVector(Vector33* target, Vector33* source)
    {
        *(float*)target = *(float*)source;
        *(float*)((byte*)target + 4) = *(float*)((byte*)source + 4);
        *(float*)((byte*)target + 8) = *(float*)((byte*)source + 8);
        return target;
    }

    internal static unsafe void DestroyElementRangeTagged(ElementRef2** begin, ElementRef2** end, ElementStorage* storage, Allocator allocator)
    {
    }

    /// <summary>
    /// The byte length is end minus begin, and MoveMemory copies that many bytes. The return value
    /// is destination plus that length, the first byte after the copied data. For example, begin
    /// 1000, end 1012 and destination 4000 copy 12 bytes and return 4012. An empty range returns
    /// destination.
    /// </summary>
    internal static unsafe ElementRef2** CopyRangeToStorage(ElementRef2** begin, ElementRef2** end, ElementRef2** destination, ElementStorage* storage)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (ElementRef2**)((byte*)destination + size);
    }

    /// <summary>
    /// Reads the addresses held in the two slots and divides their byte distance by 4. For example,
    /// slots holding 1000 and 1020 give 5.
    /// </summary>
    internal static unsafe int CountBetween(ElementRef2*** first, ElementRef2*** last)
    {
        return (*(int*)last - *(int*)first) >> 2;
    }

    internal static unsafe ElementRef2** IdentityElementsB(ElementRef2** elements)
    {
        return elements;
    }

    /// <summary>
    /// Same count as CountBetween. The tag argument only selects this overload.
    /// </summary>
    internal static unsafe int CountBetweenTagged(ElementRef2*** first, ElementRef2*** last, CountTag tag)
    {
        return (*(int*)last - *(int*)first) >> 2;
    }

    internal static unsafe ElementRef2** OffsetElements(ElementRef2** elements, int offset)
    {
        return elements;
    }

    internal static unsafe CharPtrRef* SelectRangeGuard(CharPtrRef* guard, ElementRef2*** first, ElementRef2*** last)
    {
        return guard;
    }

    /// <summary>
    /// Performs the same copy and returns the same end address as CopyRangeToStorage.
    /// </summary>
    internal static unsafe ElementRef2** CopyRangeToStorageGuarded(ElementRef2** begin, ElementRef2** end, ElementRef2** destination, ElementStorage* storage, CharPtrRef guard, Allocator allocator)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (ElementRef2**)((byte*)destination + size);
    }

    /// <summary>
    /// Writes value into the slot as a 32-bit int, which is how begin, end and capacity-end fields
    /// are updated.
    /// </summary>
    internal static unsafe void StoreElementPointer(ElementRef2*** slot, ElementRef2** value)
    {
        *(int*)slot = (int)value;
    }

    /// <summary>
    /// Copies the pointer block byte for byte and returns the address just after the copy, like
    /// CopyRangeToStorage.
    /// </summary>
    internal static unsafe ElementRef2** CopyElementBlock(ElementRef2** begin, ElementRef2** end, ElementRef2** destination)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (ElementRef2**)((byte*)destination + size);
    }

    /// <summary>
    /// The item's tagged value sits 24 bytes into the item. MakeBoolValue, MakeDoubleValue and
    /// MakeIntValue write values with that layout.
    /// </summary>
    internal static unsafe NativeHandle* GetItemValue(ItemF* item)
    {
        return (NativeHandle*)((byte*)item + 24);
    }

    /// <summary>
    /// Empties the list by setting end equal to begin. Capacity and the block are kept, so later
    /// appends reuse the memory.
    /// </summary>
    internal static unsafe void ClearBoolList(BoolList* list)
    {
        ((int*)list)[1] = ((int*)list)[0];
    }

    /// <summary>
    /// Appends the pointed-to int through PushBackInt.
    /// </summary>
    internal static unsafe void AddInt(BoolList* list, int* value)
    {
        PushBackInt(list, value);
    }

    /// <summary>
    /// Hands the list to DestroyBoolList.
    /// </summary>
    internal static unsafe void ReleaseBoolList(BoolList* list)
    {
        DestroyBoolList(list);
    }

    /// <summary>
    /// Zeroes begin, end and capacity end, which leaves an empty list with no block.
    /// </summary>
    internal static unsafe BoolList* InitBoolList(BoolList* list)
    {
        ((int*)list)[0] = 0;
        ((int*)list)[1] = 0;
        ((int*)list)[2] = 0;
        return list;
    }

    /// <summary>
    /// Empties the float channel in the same way as ClearBoolList, leaving its capacity intact.
    /// </summary>
    internal static unsafe void ClearChannel(ChannelTail* channel)
    {
        ((int*)channel)[1] = ((int*)channel)[0];
    }

    /// <summary>
    /// Appends the pointed-to float through PushBackFloat.
    /// </summary>
    internal static unsafe void AddFloat(ChannelTail* channel, float* value)
    {
        PushBackFloat(channel, value);
    }

    /// <summary>
    /// ObjectLink uses the same three-field layout, and this returns the address of its end field
    /// at offset 4.
    /// </summary>
    internal static unsafe int** GetEndRef(ObjectLink* link)
    {
        return (int**)((byte*)link + 4);
    }

    /// <summary>
    /// Returns the address of the begin field at offset 0.
    /// </summary>
    internal static unsafe int** GetBeginRef(ObjectLink* link)
    {
        return (int**)link;
    }

    internal static unsafe IntStorage* AsIntStorage(ObjectLink* link)
    {
        return (IntStorage*)link;
    }

    internal static unsafe void ReleaseLink(ObjectLink* link)
    {
    }

    /// <summary>
    /// Zeroes the link's three fields.
    /// </summary>
    internal static unsafe ObjectLink* InitLink(ObjectLink* link)
    {
        ((int*)link)[0] = 0;
        ((int*)link)[1] = 0;
        ((int*)link)[2] = 0;
        return link;
    }

    internal static unsafe void NoOpIntRange(BoolList* list, int* begin, int* end)
    {
    }

    internal static unsafe void NoOpIntRangeB(BoolList* list, int* begin, int* end)
    {
    }

    /// <summary>
    /// Applies the same spare-capacity test as HasElements to a BoolList.
    /// </summary>
    internal static unsafe bool HasBoolElements(BoolList* list)
    {
        return ((int*)list)[2] != ((int*)list)[1];
    }

    internal static unsafe void SwapFloats(ChannelTail* channel, float* left, float* right)
    {
    }

    /// <summary>
    /// Reports whether unused float capacity remains past the channel's end.
    /// </summary>
    internal static unsafe bool HasFloatElements(ChannelTail* channel)
    {
        return ((int*)channel)[2] != ((int*)channel)[1];
    }

    /// <summary>
    /// Always returns the first argument.
    /// </summary>
    internal static unsafe LinkRange* SelectLinkRange(LinkRange* first, LinkRange* second)
    {
        return first;
    }

    /// <summary>
    /// Returns the address of the end field at offset 4 of a LinkHandle2. GetEndRefAlt returns the
    /// same address.
    /// </summary>
    internal static unsafe ItemB*** GetEndRef(LinkHandle2* handle)
    {
        return (ItemB***)((byte*)handle + 4);
    }

    internal static unsafe ItemB*** GetEndRefAlt(LinkHandle2* handle)
    {
        return (ItemB***)((byte*)handle + 4);
    }

    internal static unsafe ItemB*** GetBeginRef(LinkHandle2* handle)
    {
        return (ItemB***)handle;
    }

    internal static unsafe ItemB*** GetBeginRefAlt(LinkHandle2* handle)
    {
        return (ItemB***)handle;
    }

    internal static unsafe LinkRange* AsLinkRange(LinkHandle2* handle)
    {
        return (LinkRange*)handle;
    }

    /// <summary>
    /// Sets up the array to hold up to count entries. It returns false when count is 0 and true
    /// once storage is allocated.
    /// </summary>
    internal static unsafe bool ReserveObjects(ObjectArrayRef* array, uint count)
    {
        ((int*)array)[0] = 0;
        ((int*)array)[1] = 0;
        ((int*)array)[2] = 0;
        // A count of 0 returns false with nothing allocated.
        if (count == 0u)
        {
            return false;
        }
        // Counts above the limit go to ThrowObjectLengthError before any allocation is attempted.
        if (count > 1073741823u)
        {
            ThrowObjectLengthError();
        }
        // For a count of 5 with storage at 3000, the header becomes begin 3000, end 3000 and
        // capacity end 3020. Room is reserved, but the array holds no elements yet.
        ItemB** storage = AllocateLinks((LinkRange*)array, count);
        ((int*)array)[0] = (int)storage;
        ((int*)array)[1] = (int)storage;
        ((int*)array)[2] = (int)((byte*)storage + (int)count * 4);
        return true;
    }

    /// <summary>
    /// Returns the number of elements in use, measured from begin to end.
    /// </summary>
    internal static unsafe uint GetObjectCount(ObjectArrayRef* array)
    {
        return (uint)((((int*)array)[1] - ((int*)array)[0]) >> 2);
    }

    internal static unsafe PointerStorage* SelectPointerStorage(PointerStorage* first, PointerStorage* second)
    {
        return first;
    }

    /// <summary>
    /// Returns the address of the end field at offset 4 of a PointerArrayRef.
    /// </summary>
    internal static unsafe ItemA*** GetEndRef(PointerArrayRef* array)
    {
        return (ItemA***)((byte*)array + 4);
    }

    internal static unsafe ItemA*** GetEndRefAlt(PointerArrayRef* array)
    {
        return (ItemA***)((byte*)array + 4);
    }

    internal static unsafe ItemA*** GetBeginRef(PointerArrayRef* array)
    {
        return (ItemA***)array;
    }

    internal static unsafe ItemA*** GetBeginRefAlt(PointerArrayRef* array)
    {
        return (ItemA***)array;
    }

    internal static unsafe PointerStorage* AsPointerStorage(PointerArrayRef* array)
    {
        return (PointerStorage*)array;
    }

    /// <summary>
    /// Works like ReserveObjects for ItemA pointers. It clears the header, returns false for a
    /// count of 0 and sends oversized counts to ThrowArrayLengthError. Otherwise it allocates count
    /// slots with begin equal to end.
    /// </summary>
    internal static unsafe bool ReserveArray(ObjectArray* array, uint count)
    {
        ((int*)array)[0] = 0;
        ((int*)array)[1] = 0;
        ((int*)array)[2] = 0;
        if (count == 0u)
        {
            return false;
        }
        if (count > 1073741823u)
        {
            ThrowArrayLengthError();
        }
        // For a count of 3 with storage at 7000, capacity end becomes 7012.
        ItemA** storage = AllocatePointers((PointerStorage*)array, count);
        ((int*)array)[0] = (int)storage;
        ((int*)array)[1] = (int)storage;
        ((int*)array)[2] = (int)((byte*)storage + (int)count * 4);
        return true;
    }

    /// <summary>
    /// Returns the number of elements in use, from begin to end.
    /// </summary>
    internal static unsafe uint GetArrayCount(ObjectArray* array)
    {
        return (uint)((((int*)array)[1] - ((int*)array)[0]) >> 2);
    }

    internal static unsafe IntStorage* AsIntStorage(IntRangeHeader* header)
    {
        return (IntStorage*)header;
    }

    /// <summary>
    /// Returns the address of the capacity-end field at offset 8 of an ObjectLink.
    /// </summary>
    internal static unsafe int** GetCapacityEndRef(ObjectLink* link)
    {
        return (int**)((byte*)link + 8);
    }

    internal static unsafe int** GetCapacityEndRefAlt(ObjectLink* link)
    {
        return (int**)((byte*)link + 8);
    }

    internal static unsafe int** GetEndRefAlt(ObjectLink* link)
    {
        return (int**)((byte*)link + 4);
    }

    internal static unsafe StorageRange* AsStorageRange(ObjectLink* link)
    {
        return (StorageRange*)link;
    }

    /// <summary>
    /// Returns the allocated slot count, measured from begin to capacity end.
    /// </summary>
    internal static unsafe uint GetBoolCapacity(BoolList* list)
    {
        return (uint)((((int*)list)[2] - ((int*)list)[0]) >> 2);
    }

    internal static unsafe LinkRange* AsLinkRange(LinkRangeHeader* header)
    {
        return (LinkRange*)header;
    }

    internal static unsafe ItemB*** GetCapacityEndRef(LinkHandle2* handle)
    {
        return (ItemB***)((byte*)handle + 8);
    }

    internal static unsafe StorageSlot* AsStorageSlot(LinkHandle2* handle)
    {
        return (StorageSlot*)handle;
    }

    internal static unsafe StorageSlot* AsStorageSlotAlt(LinkHandle2* handle)
    {
        return (StorageSlot*)handle;
    }

    internal static unsafe LinkRange* AsLinkRangeAlt(LinkHandle2* handle)
    {
        return (LinkRange*)handle;
    }

    internal static unsafe void ReleaseLinkHandle(LinkHandle2* handle)
    {
    }

    internal static unsafe void NoOpObjectRange(ObjectArrayRef* array, ItemB** begin, ItemB** end)
    {
    }

    /// <summary>
    /// Returns the allocated capacity, measured to offset 8, unlike GetObjectCount.
    /// </summary>
    internal static unsafe uint GetObjectCapacity(ObjectArrayRef* array)
    {
        return (uint)((((int*)array)[2] - ((int*)array)[0]) >> 2);
    }

    internal static unsafe uint GetObjectMaxCount(ObjectArrayRef* array)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Uses the same size policy as AllocateElements. Oversized counts are forced to uint.MaxValue
    /// bytes, 4096 bytes or more use AllocateAligned, smaller sizes use AllocateRaw, and zero
    /// returns null.
    /// </summary>
    internal static unsafe ItemB** AllocateLinks(LinkRange* range, uint count)
    {
        uint size = count << 2;
        if (1073741823u < count)
        {
            size = uint.MaxValue;
        }
        void* block;
        if (size >= 4096u)
        {
            block = AllocateAligned(size);
        }
        else if (size != 0u)
        {
            block = AllocateRaw(size);
        }
        else
        {
            block = null;
        }
        return (ItemB**)block;
    }

    internal static unsafe PointerStorage* AsPointerStorage(PointerRangeHeader* header)
    {
        return (PointerStorage*)header;
    }

    /// <summary>
    /// Returns the address of the capacity-end field at offset 8.
    /// </summary>
    internal static unsafe ItemA*** GetCapacityEndRef(PointerArrayRef* array)
    {
        return (ItemA***)((byte*)array + 8);
    }

    internal static unsafe StorageGuard* AsStorageGuard(PointerArrayRef* array)
    {
        return (StorageGuard*)array;
    }

    internal static unsafe StorageGuard* AsStorageGuardAlt(PointerArrayRef* array)
    {
        return (StorageGuard*)array;
    }

    internal static unsafe PointerStorage* AsPointerStorageAlt(PointerArrayRef* array)
    {
        return (PointerStorage*)array;
    }

    internal static unsafe void ReleasePointerArray(PointerArrayRef* array)
    {
    }

    internal static unsafe void NoOpArrayRange(ObjectArray* array, ItemA** begin, ItemA** end)
    {
    }

    /// <summary>
    /// Returns the allocated capacity of the ItemA array.
    /// </summary>
    internal static unsafe uint GetArrayCapacity(ObjectArray* array)
    {
        return (uint)((((int*)array)[2] - ((int*)array)[0]) >> 2);
    }

    internal static unsafe uint GetArrayMaxCount(ObjectArray* array)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Uses the same allocation policy as AllocateLinks, for ItemA pointer slots.
    /// </summary>
    internal static unsafe ItemA** AllocatePointers(PointerStorage* storage, uint count)
    {
        uint size = count << 2;
        if (1073741823u < count)
        {
            size = uint.MaxValue;
        }
        void* block;
        if (size >= 4096u)
        {
            block = AllocateAligned(size);
        }
        else if (size != 0u)
        {
            block = AllocateRaw(size);
        }
        else
        {
            block = null;
        }
        return (ItemA**)block;
    }

    internal static unsafe StorageRange* AsStorageRange(IntRangeHeader* header)
    {
        return (StorageRange*)header;
    }

    internal static unsafe int** GetBeginRefAlt(ObjectLink* link)
    {
        return (int**)link;
    }

    internal static unsafe StorageRange* AsStorageRangeAlt(ObjectLink* link)
    {
        return (StorageRange*)link;
    }

    internal static unsafe StorageSlot* AsStorageSlot(LinkRangeHeader* header)
    {
        return (StorageSlot*)header;
    }

    internal static unsafe StorageSlot* AsStorageSlotAlt(LinkRangeHeader* header)
    {
        return (StorageSlot*)header;
    }

    internal static unsafe LinkRange* AsLinkRangeAlt(LinkRangeHeader* header)
    {
        return (LinkRange*)header;
    }

    internal static unsafe uint MaxLinkCount(LinkRange* range)
    {
        return 1073741823u;
    }

    internal static unsafe ItemB*** GetCapacityEndRefAlt(LinkHandle2* handle)
    {
        return (ItemB***)((byte*)handle + 8);
    }

    internal static unsafe StorageGuard* AsStorageGuard(PointerRangeHeader* header)
    {
        return (StorageGuard*)header;
    }

    internal static unsafe StorageGuard* AsStorageGuardAlt(PointerRangeHeader* header)
    {
        return (StorageGuard*)header;
    }

    internal static unsafe PointerStorage* AsPointerStorageAlt(PointerRangeHeader* header)
    {
        return (PointerStorage*)header;
    }

    internal static unsafe uint MaxPointerCount(PointerStorage* storage)
    {
        return 1073741823u;
    }

    internal static unsafe ItemA*** GetCapacityEndRefAlt(PointerArrayRef* array)
    {
        return (ItemA***)((byte*)array + 8);
    }

    internal static unsafe StorageRange* AsStorageRangeAlt(IntRangeHeader* header)
    {
        return (StorageRange*)header;
    }

    internal static unsafe int* IdentityInt(int* value)
    {
        return value;
    }

    internal static unsafe int* IdentityIntA(int* value)
    {
        return value;
    }

    internal static unsafe int* IdentityIntB(int* value)
    {
        return value;
    }

    /// <summary>
    /// Copies one int from source into target.
    /// </summary>
    internal static unsafe void AssignInt(IntStorage* storage, int* target, int* source)
    {
        *target = *source;
    }

    internal static unsafe float* IdentityFloat(float* value)
    {
        return value;
    }

    internal static unsafe float* IdentityFloatAlt(float* value)
    {
        return value;
    }

    /// <summary>
    /// Copies one float from source into target.
    /// </summary>
    internal static unsafe void AssignFloat(FloatAllocator* allocator, float* target, float* source)
    {
        *target = *source;
    }

    /// <summary>
    /// Only the handle's three fields are zeroed. The range argument is not stored.
    /// </summary>
    internal static unsafe LinkHandle2* InitializeReferenceArray(LinkHandle2* handle, LinkRange* range)
    {
        ((int*)handle)[0] = 0;
        ((int*)handle)[1] = 0;
        ((int*)handle)[2] = 0;
        return handle;
    }

    /// <summary>
    /// Copies the ItemB pointer range through CopyLinkRange and returns the address just past the
    /// copy.
    /// </summary>
    internal static unsafe ItemB** CopyObjectRange(ObjectArrayRef* array, ItemB** begin, ItemB** end, ItemB** destination)
    {
        return CopyLinkRange(begin, end, destination, (LinkRange*)array);
    }

    /// <summary>
    /// Zeroes the array's three fields.
    /// </summary>
    internal static unsafe PointerArrayRef* InitializePointerArray(PointerArrayRef* array, PointerStorage* storage)
    {
        ((int*)array)[0] = 0;
        ((int*)array)[1] = 0;
        ((int*)array)[2] = 0;
        return array;
    }

    /// <summary>
    /// Copies the ItemA range through CopyPointerRange and returns the address just past the copy.
    /// </summary>
    internal static unsafe ItemA** CopyArrayRange(ObjectArray* array, ItemA** begin, ItemA** end, ItemA** destination)
    {
        return CopyPointerRange(begin, end, destination, (PointerStorage*)array);
    }

    /// <summary>
    /// Zeroes the header's three fields.
    /// </summary>
    internal static unsafe IntRangeHeader* InitIntRangeHeader(IntRangeHeader* header, InitTag tag)
    {
        ((int*)header)[0] = 0;
        ((int*)header)[1] = 0;
        ((int*)header)[2] = 0;
        return header;
    }

    internal static unsafe void DestroyIntRange(int* begin, int* end, IntStorage* storage)
    {
    }

    internal static unsafe void DestroyLinkRange(ItemB** begin, ItemB** end, LinkRange* range)
    {
    }

    internal static unsafe void DestroyPointerRange(ItemA** begin, ItemA** end, PointerStorage* storage)
    {
    }

    /// <summary>
    /// Zeroes the range's three fields.
    /// </summary>
    internal static unsafe StorageRange* InitializeStorageRange(StorageRange* range)
    {
        ((int*)range)[0] = 0;
        ((int*)range)[1] = 0;
        ((int*)range)[2] = 0;
        return range;
    }

    /// <summary>
    /// Applies the 1.5x growth rule from ComputeGrowCapacity to a BoolList. For example, capacity 4
    /// gives half 2 and grown 6: requested 5 returns 6, and requested 7 returns 7.
    /// </summary>
    internal static unsafe uint ComputeBoolGrowth(BoolList* list, uint requested)
    {
        uint capacity = (uint)((((int*)list)[2] - ((int*)list)[0]) >> 2);
        uint half = capacity >> 1;
        // Returns requested when growing by half would pass the 1073741823-element limit.
        if (capacity > 1073741823u - half)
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
    /// Moves the ints into destination through CopyIntBlock.
    /// </summary>
    internal static unsafe void RelocateInts(BoolList* list, int* begin, int* end, int* destination)
    {
        CopyIntBlock(begin, end, destination, (IntStorage*)list);
    }

    /// <summary>
    /// Same move as RelocateInts, but it returns the address just after the last int written.
    /// </summary>
    internal static unsafe int* RelocateIntsResult(BoolList* list, int* begin, int* end, int* destination)
    {
        return CopyIntBlock(begin, end, destination, (IntStorage*)list);
    }

    internal static unsafe uint GetBoolMaxCount(BoolList* list)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Returns the number of ints in use, from begin to end.
    /// </summary>
    internal static unsafe uint GetBoolCount(BoolList* list)
    {
        return (uint)((((int*)list)[1] - ((int*)list)[0]) >> 2);
    }

    /// <summary>
    /// Uses the same size policy as AllocateElements, for 4-byte ints.
    /// </summary>
    internal static unsafe int* AllocateInts(IntStorage* storage, uint count)
    {
        uint size = count << 2;
        if (1073741823u < count)
        {
            size = uint.MaxValue;
        }
        void* block;
        if (size >= 4096u)
        {
            block = AllocateAligned(size);
        }
        else if (size != 0u)
        {
            block = AllocateRaw(size);
        }
        else
        {
            block = null;
        }
        return (int*)block;
    }

    internal static unsafe IntStorage* IdentityIntStorage(IntStorage* storage)
    {
        return storage;
    }

    /// <summary>
    /// Moves the floats into destination through CopyFloatBlock, with the channel reinterpreted as
    /// the allocator.
    /// </summary>
    internal static unsafe void RelocateFloats(ChannelTail* channel, float* begin, float* end, float* destination)
    {
        CopyFloatBlock(begin, end, destination, (FloatAllocator*)channel);
    }

    /// <summary>
    /// Same move as RelocateFloats, returning the address just after the copied floats.
    /// </summary>
    internal static unsafe float* RelocateFloatsResult(ChannelTail* channel, float* begin, float* end, float* destination)
    {
        return CopyFloatBlock(begin, end, destination, (FloatAllocator*)channel);
    }

    internal static unsafe uint MaxIntCount(IntStorage* storage)
    {
        return 1073741823u;
    }

    internal static unsafe IntStorage* AsIntStorageAlt(ObjectLink* link)
    {
        return (IntStorage*)link;
    }

    internal static unsafe void RelocateIntsTagged(BoolList* list, int* begin, int* end, int* destination, Allocator allocator)
    {
        CopyIntBlock(begin, end, destination, (IntStorage*)list);
    }

    internal static unsafe void RelocateFloatsTagged(ChannelTail* channel, float* begin, float* end, float* destination, Allocator allocator)
    {
        CopyFloatBlock(begin, end, destination, (FloatAllocator*)channel);
    }

    internal static unsafe IntStorage* AsIntStorageAlt(IntRangeHeader* header)
    {
        return (IntStorage*)header;
    }

    internal static unsafe LinkRange* IdentityLinkRange(LinkRange* range)
    {
        return range;
    }

    /// <summary>
    /// Only the three fields are cleared. The allocator and range arguments are not stored.
    /// </summary>
    internal static unsafe LinkRangeHeader* InitLinkRangeHeader(LinkRangeHeader* header, Allocator3 allocator, LinkRange* range)
    {
        ((int*)header)[0] = 0;
        ((int*)header)[1] = 0;
        ((int*)header)[2] = 0;
        return header;
    }

    /// <summary>
    /// Copies the range with MoveMemory and returns destination plus the byte length. For example,
    /// two ItemB pointers at 1000..1008 copied to 4000 return 4008.
    /// </summary>
    internal static unsafe ItemB** CopyLinkRange(ItemB** begin, ItemB** end, ItemB** destination, LinkRange* range)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (ItemB**)((byte*)destination + size);
    }

    /// <summary>
    /// Divides the byte distance between the two stored addresses by 4.
    /// </summary>
    internal static unsafe int CountItemBBetween(ItemB*** first, ItemB*** last)
    {
        return (*(int*)last - *(int*)first) >> 2;
    }

    internal static unsafe PointerStorage* IdentityPointerStorage(PointerStorage* storage)
    {
        return storage;
    }

    /// <summary>
    /// Zeroes the three fields and stores neither argument.
    /// </summary>
    internal static unsafe PointerRangeHeader* InitPointerRangeHeader(PointerRangeHeader* header, Allocator3 allocator, PointerStorage* storage)
    {
        ((int*)header)[0] = 0;
        ((int*)header)[1] = 0;
        ((int*)header)[2] = 0;
        return header;
    }

    /// <summary>
    /// Copies the ItemA range with MoveMemory and returns the address just after the copy.
    /// </summary>
    internal static unsafe ItemA** CopyPointerRange(ItemA** begin, ItemA** end, ItemA** destination, PointerStorage* storage)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (ItemA**)((byte*)destination + size);
    }

    internal static unsafe int CountItemABetween(ItemA*** first, ItemA*** last)
    {
        return (*(int*)last - *(int*)first) >> 2;
    }

    internal static unsafe void DestroyIntRangeTagged(int* begin, int* end, IntStorage* storage, Allocator allocator)
    {
    }

    internal static unsafe void DestroyLinkRangeTagged(ItemB** begin, ItemB** end, LinkRange* range, Allocator allocator)
    {
    }

    internal static unsafe void DestroyPointerRangeTagged(ItemA** begin, ItemA** end, PointerStorage* storage, Allocator allocator)
    {
    }

    /// <summary>
    /// Copies an int range with MoveMemory. For example, three ints from 1000..1012 copied to 9000
    /// return 9012, ready for the next append.
    /// </summary>
    internal static unsafe int* CopyIntBlock(int* begin, int* end, int* destination, IntStorage* storage)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (int*)((byte*)destination + size);
    }

    /// <summary>
    /// Counts the ints between two stored addresses, for example 1000 to 1016 gives 4.
    /// </summary>
    internal static unsafe int CountIntBetween(int** first, int** last)
    {
        return (*(int*)last - *(int*)first) >> 2;
    }

    /// <summary>
    /// Copies a float range with MoveMemory and returns the address just after the copy.
    /// </summary>
    internal static unsafe float* CopyFloatBlock(float* begin, float* end, float* destination, FloatAllocator* allocator)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (float*)((byte*)destination + size);
    }

    /// <summary>
    /// Zeroes the slot's three fields.
    /// </summary>
    internal static unsafe StorageSlot* ClearStorageSlot(StorageSlot* slot)
    {
        ((int*)slot)[0] = 0;
        ((int*)slot)[1] = 0;
        ((int*)slot)[2] = 0;
        return slot;
    }

    /// <summary>
    /// Zeroes the guard's three fields.
    /// </summary>
    internal static unsafe StorageGuard* ClearStorageGuard(StorageGuard* guard)
    {
        ((int*)guard)[0] = 0;
        ((int*)guard)[1] = 0;
        ((int*)guard)[2] = 0;
        return guard;
    }

    internal static unsafe ItemB** IdentityItemBPointer(ItemB** item)
    {
        return item;
    }

    /// <summary>
    /// Same count as CountItemBBetween. The tag argument only selects this overload.
    /// </summary>
    internal static unsafe int CountItemBBetweenTagged(ItemB*** first, ItemB*** last, CountTag tag)
    {
        return (*(int*)last - *(int*)first) >> 2;
    }

    internal static unsafe ItemB** OffsetItemBPointer(ItemB** item, int offset)
    {
        return item;
    }

    internal static unsafe CharPtrRef* SelectItemBGuard(CharPtrRef* guard, ItemB*** first, ItemB*** last)
    {
        return guard;
    }

    /// <summary>
    /// Performs the same copy and returns the same end address as CopyLinkRange.
    /// </summary>
    internal static unsafe ItemB** CopyLinkRangeGuarded(ItemB** begin, ItemB** end, ItemB** destination, LinkRange* range, CharPtrRef guard, Allocator allocator)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (ItemB**)((byte*)destination + size);
    }

    /// <summary>
    /// Writes the ItemB pointer into the slot as a 32-bit int.
    /// </summary>
    internal static unsafe void StoreItemBPointer(ItemB*** slot, ItemB** value)
    {
        *(int*)slot = (int)value;
    }

    internal static unsafe ItemA** IdentityItemAPointer(ItemA** item)
    {
        return item;
    }

    internal static unsafe int CountItemABetweenTagged(ItemA*** first, ItemA*** last, CountTag tag)
    {
        return (*(int*)last - *(int*)first) >> 2;
    }

    internal static unsafe ItemA** OffsetItemAPointer(ItemA** item, int offset)
    {
        return item;
    }

    internal static unsafe CharPtrRef* SelectItemAGuard(CharPtrRef* guard, ItemA*** first, ItemA*** last)
    {
        return guard;
    }

    /// <summary>
    /// Performs the same copy and returns the same end address as CopyPointerRange.
    /// </summary>
    internal static unsafe ItemA** CopyPointerRangeGuarded(ItemA** begin, ItemA** end, ItemA** destination, PointerStorage* storage, CharPtrRef guard, Allocator allocator)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (ItemA**)((byte*)destination + size);
    }

    /// <summary>
    /// Writes the ItemA pointer into the slot as a 32-bit int.
    /// </summary>
    internal static unsafe void StoreItemAPointer(ItemA*** slot, ItemA** value)
    {
        *(int*)slot = (int)value;
    }

    internal static unsafe int* IdentityIntC(int* value)
    {
        return value;
    }

    internal static unsafe int CountIntBetweenTagged(int** first, int** last, CountTag tag)
    {
        return (*(int*)last - *(int*)first) >> 2;
    }

    internal static unsafe int* OffsetIntPointer(int* value, int offset)
    {
        return value;
    }

    internal static unsafe CharPtrRef* SelectIntGuard(CharPtrRef* guard, int** first, int** last)
    {
        return guard;
    }

    /// <summary>
    /// Performs the same copy and returns the same end address as CopyIntBlock.
    /// </summary>
    internal static unsafe int* CopyIntBlockGuarded(int* begin, int* end, int* destination, IntStorage* storage, CharPtrRef guard, Allocator allocator)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (int*)((byte*)destination + size);
    }

    /// <summary>
    /// Writes the int pointer into the slot as a 32-bit int.
    /// </summary>
    internal static unsafe void StoreIntPointer(int** slot, int* value)
    {
        *(int*)slot = (int)value;
    }

    internal static unsafe CharPtrRef* SelectFloatGuard(CharPtrRef* guard, float** first, float** last)
    {
        return guard;
    }

    /// <summary>
    /// Performs the same copy and returns the same end address as CopyFloatBlock.
    /// </summary>
    internal static unsafe float* CopyFloatBlockGuarded(float* begin, float* end, float* destination, FloatAllocator* allocator, CharPtrRef guard, Allocator tag)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (float*)((byte*)destination + size);
    }

    /// <summary>
    /// Copies an ItemB block byte for byte and returns the address just after the copy.
    /// </summary>
    internal static unsafe ItemB** CopyItemBBlock(ItemB** begin, ItemB** end, ItemB** destination)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (ItemB**)((byte*)destination + size);
    }

    /// <summary>
    /// Copies an ItemA block and returns the address just after the copy.
    /// </summary>
    internal static unsafe ItemA** CopyItemABlock(ItemA** begin, ItemA** end, ItemA** destination)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (ItemA**)((byte*)destination + size);
    }

    /// <summary>
    /// Copies an int span and returns the address just after the copy.
    /// </summary>
    internal static unsafe int* CopyIntSpan(int* begin, int* end, int* destination)
    {
        uint size = (uint)(int)((byte*)end - (byte*)begin);
        MoveMemory(destination, begin, size);
        return (int*)((byte*)destination + size);
    }

    /// <summary>
    /// Builds a tagged value: tag 1 at offset 0 and the bool payload at offset 8. Only one payload
    /// byte is written, so the rest of the payload keeps its old contents.
    /// </summary>
    internal static unsafe NativeHandle* MakeBoolValue(NativeHandle* value, bool flag)
    {
        *(int*)value = 1;
        *(bool*)((byte*)value + 8) = flag;
        return value;
    }

    /// <summary>
    /// Writes tag 2 and stores the double at offset 8, which keeps the payload at an 8-byte offset
    /// from the value's start.
    /// </summary>
    internal static unsafe NativeHandle* MakeDoubleValue(NativeHandle* value, double number)
    {
        *(int*)value = 2;
        *(double*)((byte*)value + 8) = number;
        return value;
    }

    /// <summary>
    /// Writes tag 3 and stores a 4-byte int at offset 8. The payload bytes after it are not
    /// written.
    /// </summary>
    internal static unsafe NativeHandle* MakeIntValue(NativeHandle* value, int number)
    {
        *(int*)value = 3;
        *(int*)((byte*)value + 8) = number;
        return value;
    }
}
