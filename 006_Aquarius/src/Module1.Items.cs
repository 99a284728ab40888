/*
 * Manages growable contiguous arrays. Each array is described by three 32-bit words at offsets 0,
 * 4 and 8, holding the begin, end and capacity-end addresses. Two element sizes are handled:
 * 16-byte elements and 4-byte floats. Each 16-byte element starts with its own float-array header
 * and has a one-byte flag at offset 12, so copying or destroying elements goes through the
 * float-buffer routines. Capacity queries, the 1.5x growth rules and allocation share per-size
 * count limits, and allocations of 4096 bytes or more take a different path from smaller ones.
 * SerializeItems sizes its output from ComputeChecksum, then writes a constant, a float, the
 * count, every item and the constant again.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Writes the three floats of value at the address stored at offset 4 of self, then advances
    /// that stored address by 12. The caller must already have 12 writable bytes at that position,
    /// since no limit is read here.
    /// </summary>
    internal static unsafe void AppendVector3(ByteSink3* self, Vector33* value)
    {
        // The end address is kept as a 32-bit int, and the next line reinterprets it as the
        // destination pointer, so this layout relies on 32-bit addresses.
        int end = *(int*)((byte*)self + 4);
        Vector33* slot = (Vector33*)end;
        *(float*)slot = *(float*)value;
        *(float*)((byte*)slot + 4) = *(float*)((byte*)value + 4);
        *(float*)((byte*)slot + 8) = *(float*)((byte*)value + 8);
        *(int*)((byte*)self + 4) = end + 12;
    }

    internal static unsafe KvHandle* AsKvPointer(KvHandle* self)
    {
        return self;
    }

    internal static unsafe NodeHandle2* AsKzPointer(NodeHandle2* self)
    {
        return self;
    }

    internal static unsafe Vector32* AsKrPointer(Vector32* self)
    {
        return self;
    }

    /// <summary>
    /// The self argument is not read; the copy goes straight to CopyVector4.
    /// </summary>
    internal static unsafe void CopyVector4Via(Matrix42* self, Vector32* dest, Vector32* source)
    {
        CopyVector4(dest, source);
    }

    internal static unsafe Vector33* AsLcPointer(Vector33* self)
    {
        return self;
    }

    /// <summary>
    /// Copies 12 bytes as three floats from source to dest; self is not read.
    /// </summary>
    internal static unsafe void CopyVector3Into(Link* self, Vector33* dest, Vector33* source)
    {
        *(float*)dest = *(float*)source;
        *(float*)((byte*)dest + 4) = *(float*)((byte*)source + 4);
        *(float*)((byte*)dest + 8) = *(float*)((byte*)source + 8);
    }

    /// <summary>
    /// Copies four consecutive floats, 16 bytes in all, and returns self.
    /// </summary>
    internal static unsafe Vector32* CopyVector4(Vector32* self, Vector32* source)
    {
        *(float*)self = *(float*)source;
        *(float*)((byte*)self + 4) = *(float*)((byte*)source + 4);
        *(float*)((byte*)self + 8) = *(float*)((byte*)source + 8);
        *(float*)((byte*)self + 12) = *(float*)((byte*)source + 12);
        return self;
    }

    /// <summary>
    /// The result is whatever c reports for this item; ComputeChecksum adds up the same value over
    /// every element of a list.
    /// </summary>
    internal static unsafe uint GetRefCount(ItemRef* self)
    {
        return c(self);
    }

    internal static unsafe uint ComputeChecksumOf(ItemList* self)
    {
        return ComputeChecksum(self);
    }

    /// <summary>
    /// Sizes buffer from ComputeChecksum, then writes the record. It returns false at the first
    /// item whose write fails, in which case the closing constant is not written.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SerializeItems(ItemList* self, ByteBuffer* buffer)
    {
        uint size = ComputeChecksum(self);
        // Passes e the buffer's used length, end at offset 4 minus begin at offset 0, plus the
        // size computed above.
        e(buffer, (uint)(*(int*)((byte*)buffer + 4) - *(int*)buffer) + size);
        // The same integer constant is written here and again after the last item, so it brackets
        // the record.
        a(986316643, buffer);
        a(1.1f, buffer);
        // The element count is (end - begin) >> 4 because elements are 16 bytes wide. The cast to
        // short keeps only the low 16 bits of that count.
        a((short)(*(int*)((byte*)self + 4) - *(int*)self >> 4), buffer);
        int index = 0;
        int begin = *(int*)self;
        // Masking the byte span with -16 tests for at least one whole element, so an empty list
        // goes straight to the closing constant. Example: begin 0x1000 and end 0x1030 give 48
        // bytes, which is three items visited at byte offsets 0, 16 and 32.
        if (0 < ((*(int*)((byte*)self + 4) - begin) & -16))
        {
            int offset = 0;
            do
            {
                if (!a((ItemRef*)(offset + begin), buffer))
                {
                    return false;
                }
                index = index + 1;
                offset = offset + 16;
                // Begin is reread from the list on every pass, and the loop bound is recomputed
                // from it rather than kept from the first read.
                begin = *(int*)self;
            } while (index < *(int*)((byte*)self + 4) - begin >> 4);
        }
        a(986316643, buffer);
        return true;
    }

    /// <summary>
    /// The flag byte of a 16-byte element sits at offset 12, right after its three-word float-array
    /// header.
    /// </summary>
    internal static unsafe bool* GetFlagPointer(BoolBlock* self)
    {
        return (bool*)((byte*)self + 12);
    }

    /// <summary>
    /// The address is begin + index * 16, so index 2 gives begin + 32. Index must be below GetSize
    /// for the result to land on a stored element.
    /// </summary>
    internal static unsafe ItemRef* GetItemAt(ItemList* self, uint index)
    {
        return (ItemRef*)((int)(index * 16u) + *(int*)self);
    }

    internal static unsafe uint GetSize(ItemList* self)
    {
        // Number of 16-byte elements between begin and end.
        return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 4);
    }

    /// <summary>
    /// Grows only when count exceeds the current capacity, (capacity end - begin) &gt;&gt; 4. A
    /// capacity already large enough leaves the list untouched.
    /// </summary>
    internal static unsafe void EnsureCapacity(ItemList* self, uint count)
    {
        if (count > (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 4))
        {
            // 268435455 is uint.MaxValue / 16, the largest count whose byte size still fits in 32
            // bits. Beyond it, dw is called before bwo.
            if (count > 268435455u)
            {
                dw();
            }
            bwo(self, count);
        }
    }

    internal static unsafe void AddItem(ItemList* self, ItemRef* item)
    {
        AppendItem(self, item);
    }

    /// <summary>
    /// Picks one of two append paths depending on whether end has reached the capacity end. With
    /// room, a(self, item) is used; otherwise bwt also receives the current end.
    /// </summary>
    internal static unsafe void AppendItem(ItemList* self, ItemRef* item)
    {
        uint end = (uint)(*(int*)((byte*)self + 4));
        bool hasRoom = *(int*)((byte*)self + 8) != (int)end;
        if (hasRoom)
        {
            a(self, item);
        }
        else
        {
            bwt(self, end, item);
        }
    }

    /// <summary>
    /// Offsets 0, 4 and 8 of an item range are the head, tail and limit addresses. These accessors
    /// and their copies return the address of the word itself, so callers can update it in place.
    /// </summary>
    internal static unsafe ItemRef** GetTailRef(ItemRange* self)
    {
        return (ItemRef**)((byte*)self + 4);
    }

    internal static unsafe ItemRef** GetTailRefCopy(ItemRange* self)
    {
        return (ItemRef**)((byte*)self + 4);
    }

    internal static unsafe ItemRef** GetHeadRef(ItemRange* self)
    {
        return (ItemRef**)self;
    }

    internal static unsafe ItemRef** GetHeadRefCopy(ItemRange* self)
    {
        return (ItemRef**)self;
    }

    /// <summary>
    /// Reinterprets the same address as another header type. The range, allocator and host views
    /// all begin with the same three 32-bit words.
    /// </summary>
    internal static unsafe ItemAllocator* AsL2Pointer(ItemRange* self)
    {
        return (ItemAllocator*)self;
    }

    internal static unsafe void ClearLayout(ItemRange* self)
    {
    }

    internal static unsafe void NoOpInsert(ItemList* self, ItemRef* first, ItemRef* last)
    {
    }

    /// <summary>
    /// Returns true when the capacity end differs from the end, meaning another element fits
    /// without growing. AppendItem uses the same test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFull(ItemList* self)
    {
        return *(int*)((byte*)self + 8) != *(int*)((byte*)self + 4);
    }

    /// <summary>
    /// Capacity in elements, measured from begin to the capacity end stored at offset 8.
    /// </summary>
    internal static unsafe uint GetCapacity(ItemList* self)
    {
        return (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 4);
    }

    /// <summary>
    /// The same count limit used by EnsureCapacity and AllocateItems.
    /// </summary>
    internal static unsafe uint GetMaxCapacity(ItemList* self)
    {
        return 268435455u;
    }

    internal static unsafe ItemAllocator* AsL2FromL3(ItemAllocatorHost* self)
    {
        return (ItemAllocator*)self;
    }

    internal static unsafe uint GetMaxCountL2(ItemAllocator* self)
    {
        return 268435455u;
    }

    internal static unsafe ItemRef** GetCapacityRef(ItemRange* self)
    {
        return (ItemRef**)((byte*)self + 8);
    }

    internal static unsafe RangeBuffer2* AsL5Pointer(ItemRange* self)
    {
        return (RangeBuffer2*)self;
    }

    internal static unsafe RangeBuffer2* AsL5Alias(ItemRange* self)
    {
        return (RangeBuffer2*)self;
    }

    internal static unsafe ItemAllocator* AsL2Buffer(ItemRange* self)
    {
        return (ItemAllocator*)self;
    }

    /// <summary>
    /// This method and InsertThreeItemsWithTag both forward the three pointers to b, with the list
    /// reinterpreted as its allocator. The tag argument is not used.
    /// </summary>
    internal static unsafe void InsertThreeItems(ItemList* self, ItemRef* first, ItemRef* last, ItemRef* dest)
    {
        b(first, last, dest, (ItemAllocator*)self);
    }

    /// <summary>
    /// The byte size is count * 16. It is replaced by uint.MaxValue when count exceeds 268435455,
    /// so the multiply cannot wrap around to a small size.
    /// </summary>
    internal static unsafe ItemRef* AllocateItems(ItemAllocator* self, uint count)
    {
        uint bytes = count * 16u;
        if (268435455u < count)
        {
            bytes = uint.MaxValue;
        }
        void* memory;
        // Requests of 4096 bytes or more go to AllocateAligned, smaller nonzero ones go to due,
        // and zero yields null. Example: count 256 gives 4096 bytes and the aligned path, while
        // count 255 gives 4080 bytes and due.
        if (bytes >= 4096u)
        {
            memory = AllocateAligned(bytes);
        }
        else if (bytes != 0u)
        {
            memory = due(bytes);
        }
        else
        {
            memory = null;
        }
        return (ItemRef*)memory;
    }

    internal static unsafe RangeBuffer2* AsL5FromL3(ItemAllocatorHost* self)
    {
        return (RangeBuffer2*)self;
    }

    internal static unsafe RangeBuffer2* AsL5Cast(ItemAllocatorHost* self)
    {
        return (RangeBuffer2*)self;
    }

    internal static unsafe ItemAllocator* AsL2Cast(ItemAllocatorHost* self)
    {
        return (ItemAllocator*)self;
    }

    internal static unsafe ItemRef** GetLimitRef(ItemRange* self)
    {
        return (ItemRef**)((byte*)self + 8);
    }

    internal static unsafe void InsertThreeItemsWithTag(ItemList* self, ItemRef* first, ItemRef* last, ItemRef* dest, CopyFlag tag)
    {
        b(first, last, dest, (ItemAllocator*)self);
    }

    /// <summary>
    /// Both outputs receive the same element count, taken from the range at offsets 4 and 8 of the
    /// item. The return value is that count if either pointer is non-null, and 0 when both are
    /// null.
    /// </summary>
    internal static unsafe int GetElementCounts(ItemRef* self, int* first, int* second)
    {
        int result = 0;
        if (first != null)
        {
            // Example: a range from 0x2000 to 0x2040 spans 64 bytes, which is four elements.
            int count = *(int*)((byte*)self + 8) - *(int*)((byte*)self + 4) >> 4;
            *first = count;
            result = count;
        }
        if (second != null)
        {
            int count = *(int*)((byte*)self + 8) - *(int*)((byte*)self + 4) >> 4;
            *second = count;
            result = count;
        }
        return result;
    }

    internal static unsafe int GetLength(ItemRef* self)
    {
        return *(int*)((byte*)self + 8) - *(int*)((byte*)self + 4) >> 4;
    }

    /// <summary>
    /// Address of element index in the item's range: the range begin at offset 4 plus index * 16.
    /// PeekElementAt computes the same address.
    /// </summary>
    internal static unsafe BoolBlock* GetElementAt(ItemRef* self, int index)
    {
        return (BoolBlock*)(index * 16 + *(int*)((byte*)self + 4));
    }

    internal static unsafe BoolBlock* PeekElementAt(ItemRef* self, int index)
    {
        return (BoolBlock*)(index * 16 + *(int*)((byte*)self + 4));
    }

    /// <summary>
    /// Counts the floats in the element's own header as (end - begin) &gt;&gt; 2.
    /// </summary>
    internal static unsafe int GetFloatCount4(BoolBlock* self)
    {
        return *(int*)((byte*)self + 4) - *(int*)self >> 2;
    }

    internal static unsafe void SetFlag(BoolBlock* self, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((byte*)self + 12) = value;
    }

    /// <summary>
    /// Address of float index within the element, begin + index * 4. PeekFloatAt is identical.
    /// </summary>
    internal static unsafe float* GetFloatAt(BoolBlock* self, int index)
    {
        return (float*)(index * 4 + *(int*)self);
    }

    internal static unsafe float* PeekFloatAt(BoolBlock* self, int index)
    {
        return (float*)(index * 4 + *(int*)self);
    }

    /// <summary>
    /// Starts at 14 and adds c for each element, so an empty list yields 14. SerializeItems adds
    /// this result to its buffer's used length before calling e.
    /// </summary>
    internal static unsafe uint ComputeChecksum(ItemList* self)
    {
        uint size = 14u;
        int index = 0;
        int begin = *(int*)self;
        if (0 < ((*(int*)((byte*)self + 4) - begin) & -16))
        {
            int offset = 0;
            do
            {
                // Each element's address is begin plus a running byte offset that grows by 16 per
                // pass.
                size = c((ItemRef*)(offset + begin)) + size;
                index = index + 1;
                offset = offset + 16;
                begin = *(int*)self;
            } while (index < *(int*)((byte*)self + 4) - begin >> 4);
        }
        return size;
    }

    internal static unsafe ItemRef* AsLxPointer(ItemRef* self)
    {
        return self;
    }

    internal static unsafe ItemRef* AsLxAlias(ItemRef* self)
    {
        return self;
    }

    /// <summary>
    /// Subtracts the two stored addresses and shifts right by 4, so the result counts elements, not
    /// bytes. CountDifferenceTagged ignores its tag and computes the same value.
    /// </summary>
    internal static unsafe int GetItemDelta(ItemRef** first, ItemRef** last)
    {
        return *(int*)last - *(int*)first >> 4;
    }

    /// <summary>
    /// Zeroes begin, end and capacity end without passing the old block anywhere. The flag byte at
    /// offset 12 keeps its value.
    /// </summary>
    internal static unsafe BoolBlock* ClearHeader(BoolBlock* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Passes the element to b as a float-buffer header, which occupies the element's first 12
    /// bytes.
    /// </summary>
    internal static unsafe void ReleaseElement(BoolBlock* self)
    {
        b((ChannelTail*)self);
    }

    /// <summary>
    /// Address of float index in the buffer, begin + index * 4. PeekFloatOffset is identical.
    /// </summary>
    internal static unsafe float* GetFloatOffset(ChannelTail* self, uint index)
    {
        return (float*)((int)(index * 4u) + *(int*)self);
    }

    internal static unsafe float* PeekFloatOffset(ChannelTail* self, uint index)
    {
        return (float*)((int)(index * 4u) + *(int*)self);
    }

    /// <summary>
    /// Number of floats in use, (end - begin) &gt;&gt; 2.
    /// </summary>
    internal static unsafe uint GetFloatCountL6(ChannelTail* self)
    {
        return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 2);
    }

    internal static unsafe void ReleaseBuffer(ChannelTail* self)
    {
        b(self);
    }

    internal static unsafe ChannelTail* ClearVectorBuffer(ChannelTail* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Element address begin + index * 16, the same computation GetItemAt uses on a list.
    /// </summary>
    internal static unsafe BoolBlock* GetItemPointer(ItemBuffer* self, uint index)
    {
        return (BoolBlock*)((int)(index * 16u) + *(int*)self);
    }

    internal static unsafe BoolBlock* PeekItemPointer(ItemBuffer* self, uint index)
    {
        return (BoolBlock*)((int)(index * 16u) + *(int*)self);
    }

    internal static unsafe uint GetItemCount(ItemBuffer* self)
    {
        return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 4);
    }

    internal static unsafe void DestroyItems(ItemBuffer* self)
    {
        a(self);
    }

    internal static unsafe ItemBuffer* ClearItemBuffer(ItemBuffer* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Growth target for the item list: one and a half times the current capacity, or requested if
    /// that is larger. Example: capacity 10 gives half 5 and grown 15, so requested 12 returns 15
    /// and requested 20 returns 20.
    /// </summary>
    internal static unsafe uint ComputeGrowCapacity(ItemList* self, uint requested)
    {
        uint capacity = (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 4);
        uint half = capacity >> 1;
        // The check is written as capacity > limit - half so that it cannot overflow itself. When
        // 1.5x would pass 268435455, requested is returned unchanged.
        if (capacity > 268435455u - half)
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

    internal static unsafe ItemRef* EmplaceThree(ItemList* self, ItemRef* first, ItemRef* last, ItemRef* dest)
    {
        return a(first, last, dest, (ItemAllocator*)self);
    }

    internal static unsafe float** GetFloatEndRef(FloatRangeBuffer* self)
    {
        return (float**)((byte*)self + 4);
    }

    internal static unsafe float** GetFloatTailRef(FloatRangeBuffer* self)
    {
        return (float**)((byte*)self + 4);
    }

    internal static unsafe float** GetFloatHeadRef(FloatRangeBuffer* self)
    {
        return (float**)self;
    }

    internal static unsafe float** GetFloatHeadAlias(FloatRangeBuffer* self)
    {
        return (float**)self;
    }

    internal static unsafe FloatAllocator* AsL9Pointer(FloatRangeBuffer* self)
    {
        return (FloatAllocator*)self;
    }

    internal static unsafe void ResetFloatBuffer(FloatRangeBuffer* self)
    {
    }

    internal static unsafe FloatRangeBuffer* ClearFloatBuffer(FloatRangeBuffer* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Resets the header, then for a nonzero count allocates room for count floats. Begin and end
    /// both point at the new block and the capacity end is count * 4 bytes past it, giving an empty
    /// buffer of that capacity. Count 0 returns false and leaves the header zeroed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocateFloats(ChannelTail* self, uint count)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        if (count == 0u)
        {
            return false;
        }
        // 1073741823 is uint.MaxValue / 4, the float-count limit. Past it, dv is called before
        // allocating.
        if (count > 1073741823u)
        {
            dv();
        }
        float* data = AllocateFloatBuffer((FloatAllocator*)self, count);
        *(int*)self = (int)data;
        *(int*)((byte*)self + 4) = (int)data;
        *(int*)((byte*)self + 8) = (int)((byte*)data + (int)count * 4);
        return true;
    }

    /// <summary>
    /// The same 1.5x rule as ComputeGrowCapacity, but in 4-byte units with the 1073741823 limit.
    /// Example: capacity 8 gives 12, and requested 30 returns 30.
    /// </summary>
    internal static unsafe uint GetFloatGrowCapacity(ChannelTail* self, uint requested)
    {
        uint capacity = (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
        uint half = capacity >> 1;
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

    internal static unsafe void NoOpCopyFloats(ChannelTail* self, float* first, float* last)
    {
    }

    internal static unsafe uint GetFloatCapacity(ChannelTail* self)
    {
        return (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
    }

    internal static unsafe uint GetFloatMaxCapacity(ChannelTail* self)
    {
        return 1073741823u;
    }

    internal static unsafe ItemAllocatorBase* SelectFirst(ItemAllocatorBase* self, ItemAllocatorBase* other)
    {
        return self;
    }

    internal static unsafe BoolBlock** GetItemEndRef(ItemRangeBuffer* self)
    {
        return (BoolBlock**)((byte*)self + 4);
    }

    internal static unsafe BoolBlock** GetItemTailRef(ItemRangeBuffer* self)
    {
        return (BoolBlock**)((byte*)self + 4);
    }

    internal static unsafe BoolBlock** GetItemHeadRef(ItemRangeBuffer* self)
    {
        return (BoolBlock**)self;
    }

    internal static unsafe BoolBlock** GetItemHeadAlias(ItemRangeBuffer* self)
    {
        return (BoolBlock**)self;
    }

    internal static unsafe ItemAllocatorBase* AsMbPointer(ItemRangeBuffer* self)
    {
        return (ItemAllocatorBase*)self;
    }

    internal static unsafe ItemAllocatorBase* AsMbAlias(ItemRangeBuffer* self)
    {
        return (ItemAllocatorBase*)self;
    }

    internal static unsafe void ResetMcBuffer(ItemRangeBuffer* self)
    {
    }

    internal static unsafe ItemRangeBuffer* ClearMcBuffer(ItemRangeBuffer* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Mirrors AllocateFloats for 16-byte elements. Count 0 returns false with the header zeroed,
    /// and counts over 268435455 call du. Otherwise begin and end are set to the new block and the
    /// capacity end to block + count * 16.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocateItemsBool(ItemBuffer* self, uint count)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        if (count == 0u)
        {
            return false;
        }
        if (count > 268435455u)
        {
            du();
        }
        BoolBlock* data = AllocateItemBuffer((ItemAllocatorBase*)self, count);
        *(int*)self = (int)data;
        *(int*)((byte*)self + 4) = (int)data;
        *(int*)((byte*)self + 8) = (int)((byte*)data + (int)count * 16);
        return true;
    }

    /// <summary>
    /// The same growth rule as ComputeGrowCapacity, read from this buffer's own capacity.
    /// </summary>
    internal static unsafe uint ComputeItemGrowCapacity(ItemBuffer* self, uint requested)
    {
        uint capacity = (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 4);
        uint half = capacity >> 1;
        if (capacity > 268435455u - half)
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
    /// Walks from first to last in 16-byte steps and hands each element to b as a float-buffer
    /// header. Equal pointers do nothing. The loop stops only on equality, so last must be first
    /// plus a multiple of 16.
    /// </summary>
    internal static unsafe void DestroyRange(ItemBuffer* self, BoolBlock* first, BoolBlock* last)
    {
        BoolBlock* current = first;
        if (first != last)
        {
            do
            {
                b((ChannelTail*)current);
                current = (BoolBlock*)((byte*)current + 16);
            } while (current != last);
        }
    }

    internal static unsafe BoolBlock* EmplaceItemCount(ItemBuffer* self, BoolBlock* dest, uint count, BoolBlock* value)
    {
        return a(dest, count, value, (ItemAllocatorBase*)self);
    }

    internal static unsafe uint GetItemCapacityCount(ItemBuffer* self)
    {
        return (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 4);
    }

    internal static unsafe uint GetItemMaxCapacity(ItemBuffer* self)
    {
        return 268435455u;
    }

    internal static unsafe FloatAllocator* AsL9FromMd(FloatAllocatorHost* self)
    {
        return (FloatAllocator*)self;
    }

    internal static unsafe uint GetFloatMaxCount(FloatAllocator* self)
    {
        return 1073741823u;
    }

    internal static unsafe float** GetFloatCapacityRef(FloatRangeBuffer* self)
    {
        return (float**)((byte*)self + 8);
    }

    internal static unsafe float** GetFloatCapRefAlias(FloatRangeBuffer* self)
    {
        return (float**)((byte*)self + 8);
    }

    internal static unsafe FloatRangeView* AsMfPointer(FloatRangeBuffer* self)
    {
        return (FloatRangeView*)self;
    }

    internal static unsafe FloatRangeView* AsMfAlias(FloatRangeBuffer* self)
    {
        return (FloatRangeView*)self;
    }

    internal static unsafe FloatAllocator* AsL9FromL8(FloatRangeBuffer* self)
    {
        return (FloatAllocator*)self;
    }

    /// <summary>
    /// Float counterpart of AllocateItems: bytes = count &lt;&lt; 2, clamped to uint.MaxValue above
    /// 1073741823. The same 4096-byte split between AllocateAligned and due follows, with null for
    /// zero. Example: 1024 floats is 4096 bytes and takes the aligned path.
    /// </summary>
    internal static unsafe float* AllocateFloatBuffer(FloatAllocator* self, uint count)
    {
        uint bytes = count << 2;
        if (1073741823u < count)
        {
            bytes = uint.MaxValue;
        }
        void* memory;
        if (bytes >= 4096u)
        {
            memory = AllocateAligned(bytes);
        }
        else if (bytes != 0u)
        {
            memory = due(bytes);
        }
        else
        {
            memory = null;
        }
        return (float*)memory;
    }

    internal static unsafe ItemAllocatorBase* AsMbFromMg(ItemAllocatorHost2* self)
    {
        return (ItemAllocatorBase*)self;
    }

    internal static unsafe ItemAllocatorBase* AsMbAliasMg(ItemAllocatorHost2* self)
    {
        return (ItemAllocatorBase*)self;
    }

    internal static unsafe uint GetMbMaxCount(ItemAllocatorBase* self)
    {
        return 268435455u;
    }

    internal static unsafe BoolBlock** GetItemCapacityRef(ItemRangeBuffer* self)
    {
        return (BoolBlock**)((byte*)self + 8);
    }

    internal static unsafe BoolBlock** GetItemCapacityRefAlias(ItemRangeBuffer* self)
    {
        return (BoolBlock**)((byte*)self + 8);
    }

    internal static unsafe ItemRangeView* AsMhPointer(ItemRangeBuffer* self)
    {
        return (ItemRangeView*)self;
    }

    internal static unsafe ItemRangeView* AsMhAlias(ItemRangeBuffer* self)
    {
        return (ItemRangeView*)self;
    }

    /// <summary>
    /// The same routine as AllocateItems, returning the block typed as 16-byte elements.
    /// </summary>
    internal static unsafe BoolBlock* AllocateItemBuffer(ItemAllocatorBase* self, uint count)
    {
        uint bytes = count * 16u;
        if (268435455u < count)
        {
            bytes = uint.MaxValue;
        }
        void* memory;
        if (bytes >= 4096u)
        {
            memory = AllocateAligned(bytes);
        }
        else if (bytes != 0u)
        {
            memory = due(bytes);
        }
        else
        {
            memory = null;
        }
        return (BoolBlock*)memory;
    }

    internal static unsafe FloatRangeView* AsMfFromMd(FloatAllocatorHost* self)
    {
        return (FloatRangeView*)self;
    }

    internal static unsafe FloatRangeView* AsMfAliasMd(FloatAllocatorHost* self)
    {
        return (FloatRangeView*)self;
    }

    internal static unsafe FloatAllocator* AsL9AliasMd(FloatAllocatorHost* self)
    {
        return (FloatAllocator*)self;
    }

    internal static unsafe ItemRangeView* AsMhFromMg(ItemAllocatorHost2* self)
    {
        return (ItemRangeView*)self;
    }

    internal static unsafe ItemRangeView* AsMhAliasMg(ItemAllocatorHost2* self)
    {
        return (ItemRangeView*)self;
    }

    internal static unsafe ItemRef* AsLxIdentity(ItemRef* self)
    {
        return self;
    }

    internal static unsafe int CountDifferenceTagged(ItemRef** first, ItemRef** last, CountTag tag)
    {
        return *(int*)last - *(int*)first >> 4;
    }

    /// <summary>
    /// Returns self unchanged; index is not applied.
    /// </summary>
    internal static unsafe ItemRef* GetItemAtIndex(ItemRef* self, int index)
    {
        return self;
    }

    internal static unsafe void SetItemRef(ItemRef** self, ItemRef* value)
    {
        *(int*)self = (int)value;
    }

    /// <summary>
    /// Stores *value into each float slot from first up to, but not including, last. An empty range
    /// writes nothing.
    /// </summary>
    internal static unsafe void CopyFloatRange(float* first, float* last, float* value)
    {
        float* current = first;
        if (first != last)
        {
            do
            {
                *current = *value;
                current = (float*)((byte*)current + 4);
            } while (current != last);
        }
    }

    /// <summary>
    /// Fills each 16-byte element up to last from value: first its float buffer through
    /// AssignFloatBuffer, then its flag byte. The flag's address is computed once, before the loop.
    /// </summary>
    internal static unsafe void CopyItemRange(BoolBlock* first, BoolBlock* last, BoolBlock* value)
    {
        BoolBlock* current = first;
        if (first != last)
        {
            byte* flag = (byte*)value + 12;
            do
            {
                AssignFloatBuffer((ChannelTail*)current, (ChannelTail*)value);
                *((byte*)current + 12) = *flag;
                current = (BoolBlock*)((byte*)current + 16);
            } while (current != last);
        }
    }

    /// <summary>
    /// The allocator argument is not stored; the view simply starts empty.
    /// </summary>
    internal static unsafe ItemRangeBuffer* InitializeEmptyMc(ItemRangeBuffer* self, ItemAllocatorBase* allocator)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe BoolBlock* EmplaceItemRange(ItemBuffer* self, BoolBlock* first, BoolBlock* last, BoolBlock* dest)
    {
        return a(first, last, dest, (ItemAllocatorBase*)self);
    }

    /// <summary>
    /// count &lt;&lt; 2 in uint arithmetic wraps for counts above 1073741823 (1073741824 &lt;&lt; 2
    /// is 0), so such counts are mapped to uint.MaxValue instead.
    /// </summary>
    internal static uint ClampFloatBytes(uint count)
    {
        uint bytes = count << 2;
        uint result;
        if (1073741823u >= count)
        {
            result = bytes;
        }
        else
        {
            result = uint.MaxValue;
        }
        bytes = result;
        return bytes;
    }

    internal static unsafe FloatAllocatorHost* InitializeEmptyMd(FloatAllocatorHost* self, InitTag tag)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe void NoOpFloatRange(float* first, float* last, FloatAllocator* allocator)
    {
    }

    internal static unsafe ItemAllocatorHost2* InitializeEmptyMg(ItemAllocatorHost2* self, InitTag tag)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe void DestroyItemRange(BoolBlock* first, BoolBlock* last, ItemAllocatorBase* allocator)
    {
        BoolBlock* current = first;
        if (first != last)
        {
            do
            {
                b((ChannelTail*)current);
                current = (BoolBlock*)((byte*)current + 16);
            } while (current != last);
        }
    }

    /// <summary>
    /// Copies the second word into the first and returns it, so afterwards both words hold the same
    /// address.
    /// </summary>
    internal static unsafe ItemRef* ExtractIndex(IndexSpan* self)
    {
        int end = *(int*)((byte*)self + 4);
        *(int*)self = end;
        return (ItemRef*)end;
    }

    /// <summary>
    /// Starts with both positions at item and stores the allocator pointer at offset 8.
    /// ExtractIndex later copies the second position back into the first.
    /// </summary>
    internal static unsafe IndexSpan* InitializeRangeIndex(IndexSpan* self, ItemRef* item, ItemAllocator* allocator)
    {
        *(int*)self = (int)item;
        *(int*)((byte*)self + 4) = (int)item;
        *(int*)((byte*)self + 8) = (int)allocator;
        return self;
    }

    internal static unsafe FloatRangeView* InitializeEmptyMf(FloatRangeView* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe FloatAllocator* AsL9Identity(FloatAllocator* self)
    {
        return self;
    }

    internal static unsafe ItemRangeView* InitializeEmptyMh(ItemRangeView* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe ItemAllocatorBase* AsMbIdentity(ItemAllocatorBase* self)
    {
        return self;
    }

    /// <summary>
    /// The same fill as CopyFloatRange, but it advances first itself; tag is not used.
    /// </summary>
    internal static unsafe void CopyFloatRangeTagged(float* first, float* last, float* value, CopyFlag tag)
    {
        if (first != last)
        {
            do
            {
                *first = *value;
                first = (float*)((byte*)first + 4);
            } while (first != last);
        }
    }

    internal static unsafe void CopyItemRangeTagged(BoolBlock* first, BoolBlock* last, BoolBlock* value, CopyFlag tag)
    {
        if (first != last)
        {
            byte* flag = (byte*)value + 12;
            do
            {
                AssignFloatBuffer((ChannelTail*)first, (ChannelTail*)value);
                *((byte*)first + 12) = *flag;
                first = (BoolBlock*)((byte*)first + 16);
            } while (first != last);
        }
    }

    internal static unsafe ItemAllocatorBase* AsMbView(ItemAllocatorBase* self)
    {
        return self;
    }

    internal static unsafe ItemAllocatorHost2* InitializeEmptyMgWith(ItemAllocatorHost2* self, Allocator3 tag, ItemAllocatorBase* allocator)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe int CountItemSpan(BoolBlock** first, BoolBlock** last)
    {
        return *(int*)last - *(int*)first >> 4;
    }

    internal static unsafe void NoOpFloatRangeTagged(float* first, float* last, FloatAllocator* allocator, Allocator tag)
    {
    }

    /// <summary>
    /// The same walk as DestroyItemRange; allocator and tag are not used.
    /// </summary>
    internal static unsafe void DestroyItemRangeTagged(BoolBlock* first, BoolBlock* last, ItemAllocatorBase* allocator, CopyFlag tag)
    {
        if (first != last)
        {
            do
            {
                b((ChannelTail*)first);
                first = (BoolBlock*)((byte*)first + 16);
            } while (first != last);
        }
    }

    /// <summary>
    /// Element-wise assignment: the float buffer goes through AssignFloatBuffer, then the flag byte
    /// at offset 12 is copied. Returns self.
    /// </summary>
    internal static unsafe BoolBlock* AssignItem(BoolBlock* self, BoolBlock* other)
    {
        AssignFloatBuffer((ChannelTail*)self, (ChannelTail*)other);
        *((byte*)self + 12) = *((byte*)other + 12);
        return self;
    }

    /// <summary>
    /// Same step as ExtractIndex on an element span: the second word is copied into the first and
    /// returned.
    /// </summary>
    internal static unsafe BoolBlock* ReadItemPointer(ItemSpan* self)
    {
        int end = *(int*)((byte*)self + 4);
        *(int*)self = end;
        return (BoolBlock*)end;
    }

    /// <summary>
    /// Passes every element between the span's first and second addresses to b, without changing
    /// the span itself.
    /// </summary>
    internal static unsafe void DestroyItemsInRange(ItemSpan* self)
    {
        BoolBlock* last = (BoolBlock*)(*(int*)((byte*)self + 4));
        BoolBlock* current = (BoolBlock*)(*(int*)self);
        if (current != last)
        {
            do
            {
                b((ChannelTail*)current);
                current = (BoolBlock*)((byte*)current + 16);
            } while (current != last);
        }
    }

    /// <summary>
    /// Like InitializeRangeIndex: both positions start at item, and the allocator is stored at
    /// offset 8.
    /// </summary>
    internal static unsafe ItemSpan* InitializeItemRange(ItemSpan* self, BoolBlock* item, ItemAllocatorBase* allocator)
    {
        *(int*)self = (int)item;
        *(int*)((byte*)self + 4) = (int)item;
        *(int*)((byte*)self + 8) = (int)allocator;
        return self;
    }

    internal static unsafe float* ReadFloatPointer(FloatSpan* self)
    {
        int end = *(int*)((byte*)self + 4);
        *(int*)self = end;
        return (float*)end;
    }

    internal static unsafe void NoOpMk(FloatSpan* self)
    {
    }

    internal static unsafe FloatSpan* InitializeFloatRange(FloatSpan* self, float* item, FloatAllocator* allocator)
    {
        *(int*)self = (int)item;
        *(int*)((byte*)self + 4) = (int)item;
        *(int*)((byte*)self + 8) = (int)allocator;
        return self;
    }

    /// <summary>
    /// Self-assignment returns at once. Otherwise a receives other's begin and end with a default
    /// tag, and other's capacity end is not read.
    /// </summary>
    internal static unsafe ChannelTail* AssignFloatBuffer(ChannelTail* self, ChannelTail* other)
    {
        if (self != other)
        {
            AllocationTag tag = default(AllocationTag);
            a(self, (float*)(*(int*)other), (float*)(*(int*)((byte*)other + 4)), tag);
        }
        return self;
    }

    internal static unsafe void NoOpL8(FloatRangeBuffer* self, FloatAllocator* allocator)
    {
    }

    internal static unsafe ItemRef* AsLxView(ItemRef* self)
    {
        return self;
    }

    internal static unsafe BoolBlock* AsL0Identity(BoolBlock* self)
    {
        return self;
    }

    internal static unsafe ItemRef* AsLxCopy(ItemRef* self)
    {
        return self;
    }

    internal static unsafe BoolBlock* AsL0Copy(BoolBlock* self)
    {
        return self;
    }

    internal static unsafe int CountItemSpanTagged(BoolBlock** first, BoolBlock** last, CountTag tag)
    {
        return *(int*)last - *(int*)first >> 4;
    }

    internal static unsafe BoolBlock* GetItemAtIndexL0(BoolBlock* self, int index)
    {
        return self;
    }

    internal static unsafe void SetItemPointer(BoolBlock** self, BoolBlock* value)
    {
        *(int*)self = (int)value;
    }

    internal static unsafe void DestroyItemWrapper(ItemAllocatorBase* self, BoolBlock* item)
    {
        b((ChannelTail*)item);
    }

    internal static unsafe ChannelTail* AsL6Identity(ChannelTail* self)
    {
        return self;
    }

    /// <summary>
    /// Passes the given float range to a with a default tag, the same call AssignFloatBuffer makes
    /// with another buffer's bounds.
    /// </summary>
    internal static unsafe void AssignFloatRangeBuffer(ChannelTail* self, float* first, float* last)
    {
        AllocationTag tag = default(AllocationTag);
        a(self, first, last, tag);
    }

    internal static unsafe void NoOpL9(FloatAllocator* self, FloatAllocator* other)
    {
    }

    /// <summary>
    /// Hands the element to b first. Then, only when bit 0 of flags is set, it passes the element's
    /// address and the size 16 to a. The pointer is returned either way; for example, flags 3 takes
    /// the second step and flags 2 does not.
    /// </summary>
    internal static unsafe void* AllocateAlignedItem(BoolBlock* self, uint flags)
    {
        b((ChannelTail*)self);
        if ((flags & 1u) != 0u)
        {
            a((void*)self, 16u);
        }
        return (void*)self;
    }

    internal static unsafe float* AsFloatIdentity(float* self)
    {
        return self;
    }

    internal static unsafe ItemRef* AsLxIdentity2(ItemRef* self)
    {
        return self;
    }

    internal static unsafe float* AsFloatAlias(float* self)
    {
        return self;
    }

    internal static unsafe void StoreFloatValue(FloatAllocator* self, float* dest, float* value)
    {
        *dest = *value;
    }

    internal static unsafe BoolBlock* AsL0Alias(BoolBlock* self)
    {
        return self;
    }

    internal static unsafe void NoOpFloatRefs(float** first, float** last)
    {
    }

    internal static unsafe float* AsFloatView(float* self)
    {
        return self;
    }

    internal static unsafe void NoOpL9Tagged(FloatAllocator* self, FloatAllocator* other, CopyFlag tag)
    {
    }

    internal static unsafe FloatAllocator* AsL9Pair(FloatAllocator* self, FloatAllocator* other)
    {
        return self;
    }

    internal static unsafe BoolBlock* AsL0View(BoolBlock* self)
    {
        return self;
    }

    internal static unsafe void NoOpFloatRefsTagged(float** first, float** last, CopyFlag tag)
    {
    }

    /// <summary>
    /// Float count between two addresses; two addresses 12 bytes apart give 3.
    /// </summary>
    internal static unsafe int GetFloatSpanCount(float* first, float* last)
    {
        return (int)(((byte*)last - (byte*)first) >> 2);
    }

    /// <summary>
    /// Reinterprets the buffer as its allocator and defers to CopyFloatRangeAndAdvanceTagged.
    /// </summary>
    internal static unsafe float* AppendFloatRange(ChannelTail* self, float* first, float* last, float* dest)
    {
        return CopyFloatRangeAndAdvanceTagged(first, last, dest, (FloatAllocator*)self);
    }

    /// <summary>
    /// offset counts floats, so offset 3 moves the pointer 12 bytes.
    /// </summary>
    internal static unsafe float* OffsetFloatPointer(float* self, int offset)
    {
        return (float*)((byte*)self + offset * 4);
    }

    /// <summary>
    /// Passes dest, first and the byte length to a, then returns dest advanced past those bytes.
    /// Example: a span of 5 floats is 20 bytes and returns dest + 20. The other
    /// CopyFloatRangeAndAdvance variants differ only in extra arguments they do not use.
    /// </summary>
    internal static unsafe float* CopyFloatRangeAndAdvance(float* first, float* last, float* dest)
    {
        uint bytes = (uint)(int)((byte*)last - (byte*)first);
        a((void*)dest, (void*)first, bytes);
        return (float*)((byte*)dest + (int)bytes);
    }

    internal static unsafe FloatRangeBuffer* ClearFloatBufferWithTag(FloatRangeBuffer* self, FloatAllocator* allocator)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe int GetFloatSpanCountTagged(float* first, float* last, CountTag tag)
    {
        return (int)(((byte*)last - (byte*)first) >> 2);
    }

    internal static unsafe float* CopyFloatRangeAndAdvanceTagged(float* first, float* last, float* dest, FloatAllocator* allocator)
    {
        uint bytes = (uint)(int)((byte*)last - (byte*)first);
        a((void*)dest, (void*)first, bytes);
        return (float*)((byte*)dest + (int)bytes);
    }

    /// <summary>
    /// Difference of two stored float addresses, counted in floats.
    /// </summary>
    internal static unsafe int GetFloatRefSpan(float** first, float** last)
    {
        return *(int*)last - *(int*)first >> 2;
    }

    /// <summary>
    /// offset is in floats and is shifted left by 2 into bytes before being added to the stored
    /// address.
    /// </summary>
    internal static unsafe void AdvanceFloatRef(float** self, int offset)
    {
        *(int*)self = *(int*)self + (offset << 2);
    }

    internal static unsafe CharPtrRef* NoOpBs(CharPtrRef* self, float** first, float** last)
    {
        return self;
    }

    internal static unsafe float* CopyFloatRangeAndAdvanceBx(float* first, float* last, float* dest, AllocatorTag tag)
    {
        uint bytes = (uint)(int)((byte*)last - (byte*)first);
        a((void*)dest, (void*)first, bytes);
        return (float*)((byte*)dest + (int)bytes);
    }

    internal static unsafe FloatAllocator* AsL9Copy(FloatAllocator* self)
    {
        return self;
    }

    internal static unsafe FloatAllocatorHost* InitializeEmptyMdWith(FloatAllocatorHost* self, Allocator3 tag, FloatAllocator* allocator)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe int GetFloatRefSpanTagged(float** first, float** last, CountTag tag)
    {
        return *(int*)last - *(int*)first >> 2;
    }

    internal static unsafe float* AsFloatOffsetView(float* self, int offset)
    {
        return self;
    }

    /// <summary>
    /// The allocator, state and tag arguments are not used; the copy is the same as
    /// CopyFloatRangeAndAdvance.
    /// </summary>
    internal static unsafe float* CopyFloatRangeFull(float* first, float* last, float* dest, FloatAllocator* allocator, CharPtrRef state, Allocator tag)
    {
        uint bytes = (uint)(int)((byte*)last - (byte*)first);
        a((void*)dest, (void*)first, bytes);
        return (float*)((byte*)dest + (int)bytes);
    }

    internal static unsafe void SetFloatRef(float** self, float* value)
    {
        *(int*)self = (int)value;
    }

    internal static unsafe void AdvanceFloatRefTagged(float** self, int offset, CountTag tag)
    {
        *(int*)self = *(int*)self + (offset << 2);
    }

    internal static unsafe float* CopyFloatRangeAndAdvanceAlt(float* first, float* last, float* dest)
    {
        uint bytes = (uint)(int)((byte*)last - (byte*)first);
        a((void*)dest, (void*)first, bytes);
        return (float*)((byte*)dest + (int)bytes);
    }

    internal static unsafe ByteSink2* NullCu(NullSource* self)
    {
        return null;
    }

    /// <summary>
    /// Returns the address of the field at offset 8 of the node, not its contents.
    /// </summary>
    internal static unsafe Box* GetMoAt8(NodeRef* self)
    {
        return (Box*)((byte*)self + 8);
    }

    /// <summary>
    /// Delegates to a and returns self.
    /// </summary>
    internal static unsafe NodeRef* AssignMn(NodeRef* self, NodeRef* other)
    {
        a(self, other);
        return self;
    }

    /// <summary>
    /// True when the word at offset 4 is zero; GetMnAt4 returns that same word as a pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMnEmpty(NodeRef* self)
    {
        return *(int*)((byte*)self + 4) == 0;
    }

    /// <summary>
    /// Tests only the word at offset 12.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMnNonZero(NodeRef* self)
    {
        return *(int*)((byte*)self + 12) != 0;
    }

    internal static unsafe NodeRef* GetMnAt4(NodeRef* self)
    {
        return (NodeRef*)(*(int*)((byte*)self + 4));
    }

    internal static unsafe NodeRef* GetMnAt4Alias(NodeRef* self)
    {
        return (NodeRef*)(*(int*)((byte*)self + 4));
    }

    /// <summary>
    /// NotEqualMl and EqualMl compare only the first 32-bit word of each reference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualMl(IndexRef* self, IndexRef* other)
    {
        return *(int*)self != *(int*)other;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualMl(IndexRef* self, IndexRef* other)
    {
        return *(int*)self == *(int*)other;
    }

    /// <summary>
    /// Reads the address stored at self and returns it plus 8, so self must hold a valid address.
    /// </summary>
    internal static unsafe NodeRef** GetMpSlot(BufferRef* self)
    {
        return (NodeRef**)(*(int*)self + 8);
    }

    /// <summary>
    /// Zeroes only the first word and returns self.
    /// </summary>
    internal static unsafe BufferRef* ClearMp(BufferRef* self)
    {
        *(int*)self = 0;
        return self;
    }
}
