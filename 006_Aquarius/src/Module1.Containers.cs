internal partial class Module1
{
    /// <summary>
    /// Reads the 32-bit value at offset 4 as the element count. The signed word is reinterpreted as
    /// unsigned, so a negative stored value would come back as a very large count.
    /// </summary>
    internal static unsafe uint GetLength(Box* box)
    {
        return (uint)(*(int*)((byte*)box + 4));
    }

    /// <summary>
    /// Only the first 4-byte word of the box, its storage pointer, is copied into target. Target
    /// then refers to the same storage; no elements are duplicated.
    /// </summary>
    internal static unsafe BufferRef* CopyHeaderTo(Box* box, BufferRef* target)
    {
        *(int*)target = *(int*)box;
        return target;
    }

    /// <summary>
    /// The box is set up in a fixed order. Both header words are zeroed first, so the box handed to
    /// a is already empty. The word a returns then replaces offset 0, and the count at offset 4
    /// stays zero.
    /// </summary>
    internal static unsafe Box* InitBuffer(Box* box)
    {
        *(int*)box = 0;
        *(int*)((byte*)box + 4) = 0;
        *(void**)box = a((ArrayCore*)box, 0, 0);
        return box;
    }

    /// <summary>
    /// The list handle is reinterpreted as an ArrayCore, so FreeArray reads the storage pointer
    /// from the list's first word.
    /// </summary>
    internal static unsafe void ReleaseList(ListHandle3* list)
    {
        FreeArray((ArrayCore*)list);
    }

    /// <summary>
    /// Copies the first word of index into target, in the same way CopyHeaderTo copies a box
    /// header.
    /// </summary>
    internal static unsafe ItemRef2* CopyIndexTo(IndexRef* index, ItemRef2* target)
    {
        *(int*)target = *(int*)index;
        return target;
    }

    /// <summary>
    /// Follows the pointer stored at offset 0 and returns the address 8 bytes into the block it
    /// points to. No null check is made, so index must already refer to a block.
    /// </summary>
    internal static unsafe NodeRef** IndexSlot(IndexRef* index)
    {
        return (NodeRef**)(*(byte**)index + 8);
    }

    /// <summary>
    /// Zeroing the first word only drops the reference. Whatever it pointed to is left untouched.
    /// </summary>
    internal static unsafe IndexRef* ClearIndex(IndexRef* index)
    {
        *(int*)index = 0;
        return index;
    }

    /// <summary>
    /// Stores element as the first word of buffer and returns buffer, so the call can be nested in
    /// an expression.
    /// </summary>
    internal static unsafe BufferRef* AssignRef(BufferRef* buffer, ElementRef* element, ElementPtr* pointer)
    {
        *(ElementRef**)buffer = element;
        return buffer;
    }

    /// <summary>
    /// Returns the address of the 32-bit word at offset 4. Writes through it change the array
    /// header in place.
    /// </summary>
    internal static unsafe uint* SizeField(ArrayCore* array)
    {
        return (uint*)((byte*)array + 4);
    }

    /// <summary>
    /// Returns the word at offset 4, the same address SizeField returns for the same array.
    /// </summary>
    internal static unsafe uint* CapacityField(ArrayCore* array)
    {
        return (uint*)((byte*)array + 4);
    }

    /// <summary>
    /// The array's first word is its element pointer, so the array's own address serves as the slot
    /// that holds that pointer.
    /// </summary>
    internal static unsafe ElementRef** ElementsArray(ArrayCore* array)
    {
        return (ElementRef**)array;
    }

    internal static unsafe ElementPtr* AsElementPtr(ArrayCore* array)
    {
        return (ElementPtr*)array;
    }

    /// <summary>
    /// Passes the storage pointer from offset 0, together with 12, to a. The value 12 matches the
    /// per-element byte size that AllocateElements multiplies by.
    /// </summary>
    internal static unsafe void FreeArray(ArrayCore* array)
    {
        a(*(void**)array, 12u);
    }

    /// <summary>
    /// Only the elements pointer is used. It goes to a with the same element size of 12 as
    /// FreeArray.
    /// </summary>
    internal static unsafe void FreeElements(ListHandle3* list, ElementRef* elements)
    {
        a((void*)elements, 12u);
    }

    /// <summary>
    /// Uses the same zero-then-assign sequence as InitBuffer. The helper sees a zeroed list, and
    /// only the first word is replaced by its result.
    /// </summary>
    internal static unsafe ListHandle3* InitList(ListHandle3* list)
    {
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(void**)list = a((ArrayCore*)list, 0, 0);
        return list;
    }

    internal static unsafe void DisposeBuffer(Box* box)
    {
        d(box);
    }

    /// <summary>
    /// Reinterprets the view's address as an element pointer without reading memory.
    /// ViewAsElementPtr yields the same address.
    /// </summary>
    internal static unsafe ElementPtr* ViewAsElement(ViewHandle2* view)
    {
        return (ElementPtr*)view;
    }

    /// <summary>
    /// Writes element into the first word of item and returns item for chaining.
    /// </summary>
    internal static unsafe ItemRef2* SetItemRef(ItemRef2* item, ElementRef* element, ElementPtr* pointer)
    {
        *(ElementRef**)item = element;
        return item;
    }

    /// <summary>
    /// Clears the first word of item, leaving any referenced storage alone.
    /// </summary>
    internal static unsafe ItemRef2* ClearItemRef(ItemRef2* item)
    {
        *(int*)item = 0;
        return item;
    }

    /// <summary>
    /// Points index at element by storing it in the first word, the same word that ClearIndex
    /// zeroes.
    /// </summary>
    internal static unsafe IndexRef* SetIndexRef(IndexRef* index, ElementRef* element, ElementPtr* pointer)
    {
        *(ElementRef**)index = element;
        return index;
    }

    internal static unsafe ElementPtr* ArrayAsElement(ArrayCore* array)
    {
        return (ElementPtr*)array;
    }

    internal static unsafe RawVector* ArrayAsRaw(ArrayCore* array)
    {
        return (RawVector*)array;
    }

    internal static unsafe void FreeWith(ArrayCore* array, ElementRef* elements)
    {
        a((void*)elements, 12u);
    }

    /// <summary>
    /// Same ordering as InitBuffer: both header words are zeroed before a(array, 0, 0) runs, then
    /// its result becomes the storage pointer.
    /// </summary>
    internal static unsafe ArrayCore* InitArray(ArrayCore* array)
    {
        *(int*)array = 0;
        *(int*)((byte*)array + 4) = 0;
        *(void**)array = a(array, 0, 0);
        return array;
    }

    internal static unsafe ElementPtr* ViewAsElementPtr(ViewHandle2* view)
    {
        return (ElementPtr*)view;
    }

    internal static unsafe RawVector* ViewAsRaw(ViewHandle2* view)
    {
        return (RawVector*)view;
    }

    /// <summary>
    /// Returns whatever a produces for the array when both size arguments are zero.
    /// </summary>
    internal static unsafe ElementRef* AllocDefault(ArrayCore* array)
    {
        return (ElementRef*)a(array, 0, 0);
    }

    /// <summary>
    /// Allocates raw storage for count 12-byte elements and chooses between two allocation paths by
    /// byte size. Each path's block is returned untyped as an element pointer, and no element is
    /// initialised.
    /// </summary>
    internal static unsafe ElementRef* AllocateElements(RawVector* vector, uint count)
    {
        // The product is computed in 32-bit unsigned arithmetic, so counts above 357913941 wrap
        // around and need the guard below.
        var byteCount = count * 12u;
        void* memory;

        // 357913941 is uint.MaxValue / 12 rounded down: 357913941 × 12 = 4294967292 still fits,
        // while 357913942 × 12 = 4294967304 wraps to 8. Pinning the size to uint.MaxValue keeps a
        // huge request from turning into a tiny one.
        if (357913941u < count)
        {
            byteCount = uint.MaxValue;
            memory = AllocateAligned(byteCount);
        }
        else if (byteCount >= 4096u)
        {
            // Requests of 4096 bytes or more go to AllocateAligned. For example, count 400 gives
            // 4800 bytes and takes this path.
            memory = AllocateAligned(byteCount);
        }
        else if (byteCount != 0u)
        {
            // Non-empty requests below 4096 bytes use due. For example, count 100 gives 1200
            // bytes.
            memory = due(byteCount);
        }
        else
        {
            // A zero count allocates nothing and yields null, so callers must accept a null
            // element pointer for an empty array.
            memory = null;
        }

        return (ElementRef*)memory;
    }

    internal static unsafe ElementPtr* ElementIdentity(ElementPtr* element)
    {
        return element;
    }

    internal static unsafe NodeRef** SlotIdentity(NodeRef** slot)
    {
        return slot;
    }

    /// <summary>
    /// Intentionally has no body; it accepts a vector and slot and changes nothing.
    /// </summary>
    internal static unsafe void NoOpSlot(RawVector* vector, NodeRef** slot)
    {
    }

    internal static unsafe void FreeRaw(RawVector* vector, ElementRef* elements)
    {
        a((void*)elements, 12u);
    }

    internal static unsafe ElementPtr* ElementIdentity2(ElementPtr* element)
    {
        return element;
    }

    /// <summary>
    /// Zeroes both header words but calls no helper, so unlike InitArray the storage pointer at
    /// offset 0 stays null.
    /// </summary>
    internal static unsafe ViewHandle2* InitView(ViewHandle2* view, InitTag tag)
    {
        *(int*)view = 0;
        *(int*)((byte*)view + 4) = 0;
        return view;
    }

    internal static unsafe ElementRef** ElementSlot(ElementRef** slot)
    {
        return slot;
    }

    /// <summary>
    /// Copies the pointer value from source to target. The element it refers to is shared, not
    /// duplicated.
    /// </summary>
    internal static unsafe void CopySlot(RawVector* vector, ElementRef** target, ElementRef** source)
    {
        *target = *source;
    }

    /// <summary>
    /// Zeroes the two 4-byte words of the element in place and returns the same pointer.
    /// </summary>
    internal static unsafe ElementPtr* ResetElement(ElementPtr* element)
    {
        *(int*)element = 0;
        *(int*)((byte*)element + 4) = 0;
        return element;
    }

    internal static unsafe RawVector* RawIdentity(RawVector* vector)
    {
        return vector;
    }

    /// <summary>
    /// Copies the box's storage pointer into an index, so the index refers to the same block as the
    /// box.
    /// </summary>
    internal static unsafe IndexRef* CopyToIndex(Box* box, IndexRef* target)
    {
        *(int*)target = *(int*)box;
        return target;
    }

    internal static unsafe ElementRef** ArrayElements(ArrayCore* array)
    {
        return (ElementRef**)array;
    }

    /// <summary>
    /// Returns the same bound that AllocateElements guards against: the largest count whose
    /// 12-byte-element size fits in 32 bits.
    /// </summary>
    internal static unsafe uint MaxCount(Box* box)
    {
        return 357913941u;
    }

    internal static unsafe uint MaxCountRaw(RawVector* vector)
    {
        // Same 12-byte-element bound as MaxCount, exposed on a raw vector.
        return 357913941u;
    }

    internal static unsafe RawVector* AsRawHandle(ArrayCore* array)
    {
        return (RawVector*)array;
    }

    internal static unsafe RawVector* ViewAsRawHandle(ViewHandle2* view)
    {
        return (RawVector*)view;
    }

    internal static unsafe NodeRef** SlotIdentity2(NodeRef** slot)
    {
        return slot;
    }

    internal static unsafe void NoOpElements(RawVector* vector, ElementRef** slot)
    {
    }

    internal static unsafe ElementRef** ElementsIdentity(ElementRef** slot)
    {
        return slot;
    }

    /// <summary>
    /// Copies one node pointer from source to target; the node is shared afterwards.
    /// </summary>
    internal static unsafe void CopySlotValue(RawVector* vector, NodeRef** target, NodeRef** source)
    {
        *target = *source;
    }

    internal static unsafe Box* NodeToBuffer(NodeRef* node)
    {
        // The box sits 8 bytes into the node, past two leading 4-byte words, so the box address is
        // derived by offset alone.
        return (Box*)((byte*)node + 8);
    }

    internal static unsafe bool KeysDiffer(HandleKey* left, HandleKey* right)
    {
        // Two keys differ when their first words, the referenced addresses, differ. The contents
        // they point at are not compared.
        return *(int*)left != *(int*)right;
    }

    internal static unsafe ElementRef2** HandleEntries(HandleKey* key)
    {
        // Dereferences the key's first word and steps 8 bytes into that block to reach the
        // entries.
        return (ElementRef2**)(*(byte**)key + 8);
    }

    internal static unsafe HandleKey* CopyKey(KeyRef* key, HandleKey* target)
    {
        *(int*)target = *(int*)key;
        return target;
    }

    internal static unsafe bool QueueIsEmpty(QueueHandle2* queue)
    {
        // The queue's count lives at offset 4; zero there means empty, whatever the first word
        // holds.
        return *(int*)((byte*)queue + 4) == 0;
    }

    internal static unsafe bool KeyPtrsDiffer(CursorBlock* left, CursorBlock* right)
    {
        return *(int*)left != *(int*)right;
    }

    internal static unsafe IndexPair* SlotRefOf(NodeCursor* cursor)
    {
        // The payload of the node a cursor points to starts 16 bytes into that node.
        return (IndexPair*)(*(byte**)cursor + 16);
    }

    internal static unsafe NodeCursor* CopySlotCursor(LinkTable* table, NodeCursor* target)
    {
        *(int*)target = *(int*)table;
        return target;
    }

    /// <summary>
    /// Zeroes both words, then stores the result of c on the same object, reinterpreted as a chain,
    /// into the first word.
    /// </summary>
    internal static unsafe MapHandle* InitMap(MapHandle* map)
    {
        *(int*)map = 0;
        *(int*)((byte*)map + 4) = 0;
        *(void**)map = c((ChainHandle*)map);
        return map;
    }

    /// <summary>
    /// Same setup as InitMap, but the first word comes from b applied to the set viewed as a link
    /// handle.
    /// </summary>
    internal static unsafe SetHandle* InitSet(SetHandle* set)
    {
        *(int*)set = 0;
        *(int*)((byte*)set + 4) = 0;
        *(void**)set = b((LinkHandle*)set);
        return set;
    }

    internal static unsafe bool TreeRefsDiffer(TreeRef* left, TreeRef* right)
    {
        // Tree references are compared by their first word only, so two references are equal
        // exactly when they hold the same address.
        return *(int*)left != *(int*)right;
    }

    internal static unsafe BlockRef* TreeBlock(TreeRef* tree)
    {
        return (BlockRef*)(*(byte**)tree + 8);
    }

    internal static unsafe bool TreeIsEmpty(CountRef2* tree)
    {
        // An empty tree is one whose count at offset 4 is zero.
        return *(int*)((byte*)tree + 4) == 0;
    }

    internal static unsafe uint TreeCount(CountRef2* tree)
    {
        // The count at offset 4 is read as signed and returned as unsigned.
        return (uint)(*(int*)((byte*)tree + 4));
    }

    internal static unsafe TreeRef* CopyTreeRef(CountRef2* tree, TreeRef* target)
    {
        *(int*)target = *(int*)tree;
        return target;
    }

    internal static unsafe BufferHeader2* CopyTreeCursor(CountRef2* tree, BufferHeader2* target)
    {
        *(int*)target = *(int*)tree;
        return target;
    }

    internal static unsafe bool RefKeysDiffer(MemoryBlockRef* left, MemoryBlockRef* right)
    {
        // Compares the first words of the two references as addresses.
        return *(int*)left != *(int*)right;
    }

    internal static unsafe IntRef* RecordRefOf(RecordCursor4* cursor)
    {
        // The record field is 16 bytes into the node that the cursor's first word points to.
        return (IntRef*)(*(byte**)cursor + 16);
    }

    internal static unsafe bool ListIsEmpty(ListCore* list)
    {
        // The list is empty when its count at offset 4 is zero.
        return *(int*)((byte*)list + 4) == 0;
    }

    internal static unsafe RecordCursor4* CopyRecordCursor(ListCore* list, RecordCursor4* target)
    {
        *(int*)target = *(int*)list;
        return target;
    }

    internal static unsafe TableHandle* InitTable(TableHandle* table)
    {
        *(int*)table = 0;
        *(int*)((byte*)table + 4) = 0;
        *(void**)table = b((ListRef*)table);
        return table;
    }

    internal static unsafe ElementRef2* LastEntry(AqTreeList* list)
    {
        // The word at offset 4 is the write position, one past the last 28-byte entry, so stepping
        // back 28 bytes lands on the last entry. The list must hold at least one entry; on an
        // empty list this yields an address before the start.
        return (ElementRef2*)(*(byte**)((byte*)list + 4) - 28);
    }

    internal static unsafe ElementRef2* EntryAt(AqTreeList* list, uint index)
    {
        // No bounds check is made. Index 3, for example, yields the start pointer plus 84 bytes,
        // and the product is formed in 32-bit unsigned arithmetic before the cast.
        return (ElementRef2*)(*(byte**)list + (int)(index * 28u));
    }

    internal static unsafe ElementRef2* EntryAtCopy(AqTreeList* list, uint index)
    {
        return (ElementRef2*)(*(byte**)list + (int)(index * 28u));
    }

    internal static unsafe uint EntryCount(AqTreeList* list)
    {
        // Subtracts the start word from the write-position word and divides by the 28-byte entry
        // size. A start of 0x1000 and a position of 0x1054 gives 84 / 28 = 3 entries.
        return (uint)((*(int*)((byte*)list + 4) - *(int*)list) / 28);
    }

    internal static unsafe void EnsureCapacity(AqTreeList* list, uint count)
    {
        // Room is measured from the start at offset 0 to the limit at offset 8. With a limit 280
        // bytes past the start there is room for 10 entries, so a request for 12 proceeds to
        // growth while 10 or fewer returns at once.
        if (count > (uint)((*(int*)((byte*)list + 8) - *(int*)list) / 28))
        {
            // 153391689 is uint.MaxValue / 28 rounded down, since 153391689 × 28 = 4294967292.
            // Larger counts would overflow the byte size, so dt is reached before a is asked to
            // grow.
            if (count > 153391689u)
            {
                dt();
            }

            // Growth is delegated to a with the requested count; this method itself moves no
            // entries.
            a(list, count);
        }
    }

    internal static unsafe void AddEntryCopy(AqTreeList* list, ElementRef2* entry)
    {
        // Forwards to AddEntry unchanged, so both names share the same append behaviour.
        AddEntry(list, entry);
    }

    internal static unsafe void AddEntry(AqTreeList* list, ElementRef2* entry)
    {
        // The write position at offset 4 marks where the next 28-byte entry goes.
        var end = *(byte**)((byte*)list + 4);

        // While the position has not reached the limit at offset 8, there is space. b builds the
        // new entry from entry at that position, and only then is the position advanced by 28, so
        // a failure in b leaves the count unchanged.
        if (*(byte**)((byte*)list + 8) != end)
        {
            b((ElementRef2*)end, entry);
            *(byte**)((byte*)list + 4) += 28;
        }
        else
        {
            // When the position equals the limit, the list is full and cda takes over with the
            // same end pointer and source entry.
            cda(list, (ElementRef2*)end, entry);
        }
    }

    internal static unsafe void AppendEntry(AqTreeList* list, ElementRef2* entry)
    {
        // Forwards to AppendEntryFast.
        AppendEntryFast(list, entry);
    }

    /// <summary>
    /// Mirrors AddEntry; the two differ only in the helper used when storage is full, cdb here
    /// instead of cda.
    /// </summary>
    internal static unsafe void AppendEntryFast(AqTreeList* list, ElementRef2* entry)
    {
        var end = *(byte**)((byte*)list + 4);

        if (*(byte**)((byte*)list + 8) != end)
        {
            b((ElementRef2*)end, entry);
            *(byte**)((byte*)list + 4) += 28;
        }
        else
        {
            cdb(list, (ElementRef2*)end, entry);
        }
    }

    internal static unsafe void ClearEntries(AqTreeList* list)
    {
        // Forwards the whole list to a.
        a(list);
    }

    /// <summary>
    /// Starts an entry list with no storage. Offsets 0, 4 and 8 hold start, write position and
    /// limit, and these int-sized writes address the same words as the pointer reads in AddEntry
    /// only when pointers are 4 bytes wide. With all three at zero, the first AddEntry finds the
    /// position equal to the limit and takes the cda path.
    /// </summary>
    internal static unsafe AqTreeList* InitEntryList(AqTreeList* list)
    {
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
        return list;
    }

    /// <summary>
    /// Allocates 28 bytes with due and runs cbi on them, returning the result as a node. Cleanup is
    /// arranged so that the raw block is released if cbi throws.
    /// </summary>
    internal static unsafe NodeRef* AllocateNode(ElementRef2* entry)
    {
        var memory = (ElementRef2*)due(28u);
        // The flag turns true only after construction has finished, so the finally block can tell
        // a normal exit from an exception.
        var constructed = false;
        ElementRef2* node;

        try
        {
            if (memory != null)
            {
                // Construction runs only on a non-null block; if due returns null, the method
                // returns null without calling cbi.
                node = (ElementRef2*)cbi(memory);
            }
            else
            {
                node = null;
            }

            constructed = true;
        }
        finally
        {
            // If cbi throws, the flag is still false, and the 28-byte block goes back to a before
            // the exception propagates. On a normal exit the block is kept and belongs to whoever
            // receives the returned node.
            if (!constructed)
            {
                a((void*)memory, 28u);
            }
        }

        return (NodeRef*)node;
    }

    internal static unsafe ElementRef2* NodeToEntry(ElementRef2* entry)
    {
        return (ElementRef2*)a((NodeRef*)entry);
    }

    internal static unsafe ElementRef2* EntryToNode(ElementRef2* entry)
    {
        return (ElementRef2*)e((NodeRef*)entry);
    }

    internal static unsafe sbyte* ByteAt(ByteBuffer* buffer, uint index)
    {
        // The index is added to the start pointer without a bounds check, so it must lie before
        // the write position.
        return (sbyte*)(*(byte**)buffer + (int)index);
    }

    internal static unsafe void ResetByteBuffer(ByteBuffer* buffer)
    {
        *(int*)((byte*)buffer + 4) = *(int*)buffer;
    }

    internal static unsafe ByteSpan* WriteSpan(ByteBuffer* buffer, ByteSpan* span, ByteSink sink, sbyte* data)
    {
        // Passes all arguments to a and returns span, so the span can be used directly in an
        // expression.
        a(buffer, span, sink, data);
        return span;
    }

    internal static unsafe void WriteByte(ByteBuffer* buffer, sbyte* value)
    {
        b(buffer, value);
    }

    internal static unsafe void WriteBytes(ByteBuffer* buffer, sbyte* value)
    {
        cbs(buffer, value);
    }

    internal static unsafe uint SmallBufferLength(CharBuffer2* text)
    {
        // The text length is kept at offset 16 of the buffer.
        return (uint)(*(int*)((byte*)text + 16));
    }

    /// <summary>
    /// Text is stored inline while it is short and behind a pointer once the value at offset 20
    /// reaches 16.
    /// </summary>
    internal static unsafe sbyte* SmallBufferAt(CharBuffer2* text, uint index)
    {
        var data = (sbyte*)text;

        // With a value of 15 at offset 20, the characters start at the buffer's own address. With
        // 31, the first word is a pointer to separately held text, and the index is applied to
        // that pointer instead.
        if (16u <= (uint)(*(int*)((byte*)text + 20)))
        {
            data = *(sbyte**)text;
        }

        return data + (int)index;
    }

    internal static unsafe IntRef* RecordIdentity(IntRef* record)
    {
        return record;
    }

    internal static unsafe BlockRef* BlockIdentity(BlockRef* block)
    {
        return block;
    }

    internal static unsafe IndexPair* SlotIdentity3(IndexPair* pair)
    {
        return pair;
    }

    internal static unsafe bool KeysEqual(HandleKey* left, HandleKey* right)
    {
        // Equality compares only the first 4-byte word of each key, the addresses they hold.
        return *(int*)left == *(int*)right;
    }

    internal static unsafe HandleKey* SetHeaderRef(HandleKey* key, HeaderRef* header, HeaderCore* core)
    {
        *(HeaderRef**)key = header;
        return key;
    }

    internal static unsafe HeaderRef** HeaderSlots(HeaderPtr* header)
    {
        return (HeaderRef**)header;
    }

    internal static unsafe HeaderCore* HeaderCoreOf(HeaderPtr* header)
    {
        return (HeaderCore*)header;
    }

    internal static unsafe EntryRef2** NodeSlotsEnd(NodeHandleBase* node)
    {
        // The node's first word points to a block holding three consecutive pointers. This returns
        // the third, at offset 8, while NodeSlotsStart and NodeSlotsNext return the words at
        // offsets 0 and 4.
        return (EntryRef2**)(*(byte**)node + 8);
    }

    internal static unsafe EntryRef2** NodeSlotsStart(NodeHandleBase* node)
    {
        return (EntryRef2**)(*(byte**)node);
    }

    internal static unsafe EntryRef2** NodeSlotsNext(NodeHandleBase* node)
    {
        return (EntryRef2**)(*(byte**)node + 4);
    }

    internal static unsafe NodeHandleBase* ChainAsNode(ChainHandle* chain)
    {
        return (NodeHandleBase*)chain;
    }

    internal static unsafe void ClearChain(ChainHandle* chain)
    {
        // Hands the chain, viewed as its core, to a along with the pointer stored in its first
        // word.
        a((ChainCore*)chain, *(EntryRef2**)chain);
    }

    /// <summary>
    /// Walks a chain of nodes and stops at the first node whose byte at offset 13 is non-zero. For
    /// each node it first releases, recursively, the nodes reachable from the pointer at offset 8,
    /// then moves on through the pointer at offset 0. Recursion depth grows with the length of the
    /// offset 8 chains.
    /// </summary>
    internal static unsafe void ReleaseNodes(QueueHandle2* queue, EntryRef2* node)
    {
        var current = node;

        // A starting node whose byte at offset 13 is non-zero is a terminator, so nothing is
        // released.
        if (*((sbyte*)node + 13) == 0)
        {
            do
            {
                ReleaseNodes(queue, *(EntryRef2**)((byte*)current + 8));
                // The next pointer at offset 0 is read before the node is handed to a, because the
                // node must not be read after it has been released.
                current = *(EntryRef2**)current;
                a((ChainCore*)queue, node);
                node = current;
            } while (*((sbyte*)current + 13) == 0);
        }
    }

    internal static unsafe uint QueueCount(QueueHandle2* queue)
    {
        // Returns the count held at offset 4, reinterpreted as unsigned.
        return (uint)(*(int*)((byte*)queue + 4));
    }

    /// <summary>
    /// Zeroes count and first word, then stores the result of c on the queue viewed as a chain.
    /// </summary>
    internal static unsafe QueueHandle2* InitQueue(QueueHandle2* queue, ControlPtr* control)
    {
        *(int*)queue = 0;
        *(int*)((byte*)queue + 4) = 0;
        *(void**)queue = c((ChainHandle*)queue);
        return queue;
    }

    internal static unsafe bool KeyPtrsEqual(CursorBlock* left, CursorBlock* right)
    {
        return *(int*)left == *(int*)right;
    }

    internal static unsafe IndexPair* SlotRefOf2(NodeCursor* cursor)
    {
        // Same as SlotRefOf: the payload is 16 bytes past the start of the node the cursor refers
        // to.
        return (IndexPair*)(*(byte**)cursor + 16);
    }

    internal static unsafe NodeCursor* SetSlotCursor(NodeCursor* cursor, LinkRef* link, CursorRef* owner)
    {
        *(LinkRef**)cursor = link;
        return cursor;
    }

    internal static unsafe LinkRef** LinkEnd(CursorRef* cursor)
    {
        // Reads the block that the cursor's first word points to; offsets 0, 4 and 8 of that block
        // give LinkStart, LinkNext and LinkEnd.
        return (LinkRef**)(*(byte**)cursor + 8);
    }

    internal static unsafe LinkRef** LinkStart(CursorRef* cursor)
    {
        return (LinkRef**)(*(byte**)cursor);
    }

    internal static unsafe LinkRef** LinkNext(CursorRef* cursor)
    {
        return (LinkRef**)(*(byte**)cursor + 4);
    }

    internal static unsafe CursorRef* LinkAsCore(LinkHandle* links)
    {
        return (CursorRef*)links;
    }

    internal static unsafe ControlPtr* LinkAsControl(LinkHandle* links)
    {
        return (ControlPtr*)links;
    }

    internal static unsafe void ClearLinks(LinkHandle* links)
    {
        // Passes the link handle, viewed as a page buffer, and the pointer in its first word to a.
        a((NodeBuffer2*)links, *(LinkRef**)links);
    }

    internal static unsafe short* LinkShort(LinkTable* table, LinkRef* link)
    {
        // The 16-bit value compared by ShortLess lives 16 bytes into each link.
        return (short*)((byte*)link + 16);
    }

    /// <summary>
    /// Same walk as ReleaseNodes, over links: recurse through offset 8, read offset 0, then
    /// release. Iteration stops at a link whose byte at offset 13 is non-zero.
    /// </summary>
    internal static unsafe void ReleaseLinks(LinkTable* table, LinkRef* link)
    {
        var current = link;

        if (*((sbyte*)link + 13) == 0)
        {
            do
            {
                ReleaseLinks(table, *(LinkRef**)((byte*)current + 8));
                current = *(LinkRef**)current;
                a((NodeBuffer2*)table, link);
                link = current;
            } while (*((sbyte*)current + 13) == 0);
        }
    }

    internal static unsafe NodeCursor* SetLinkCursor(LinkTable* table, NodeCursor* cursor, short* value)
    {
        *(void**)cursor = a(table, value);
        return cursor;
    }

    internal static unsafe LinkTable* InitLinkTable(LinkTable* table, ControlPtr* control)
    {
        *(int*)table = 0;
        *(int*)((byte*)table + 4) = 0;
        *(void**)table = b((LinkHandle*)table);
        return table;
    }

    internal static unsafe bool ShortLess(ControlPtr* control, short* left, short* right)
    {
        // Compares signed 16-bit values, so -1 is less than 2.
        return *left < *right;
    }

    internal static unsafe bool TreeRefsEqual(TreeRef* left, TreeRef* right)
    {
        // Trees are equal when their first words hold the same address.
        return *(int*)left == *(int*)right;
    }

    internal static unsafe BlockRef* TreeBlockNext(TreeRef* tree)
    {
        return (BlockRef*)(*(byte**)tree + 8);
    }

    internal static unsafe TreeRef* SetTreeRef(TreeRef* tree, ItemCore* item, ByteCursor* cursor)
    {
        *(ItemCore**)tree = item;
        return tree;
    }

    internal static unsafe BufferHeader2* SetTreeCursor(BufferHeader2* header, ItemCore* item, ByteCursor* cursor)
    {
        *(ItemCore**)header = item;
        return header;
    }

    internal static unsafe uint* SetCountField(MemoryBlock* block)
    {
        // Points at the 32-bit count at offset 4 of the block.
        return (uint*)((byte*)block + 4);
    }

    internal static unsafe ItemCore** SetItemSlots(MemoryBlock* block)
    {
        return (ItemCore**)block;
    }

    internal static unsafe ItemCore** SetItemSlotsAlt(MemoryBlock* block)
    {
        return (ItemCore**)block;
    }

    internal static unsafe ByteCursor* SetItemRef2(MemoryBlock* block)
    {
        return (ByteCursor*)block;
    }

    internal static unsafe ByteCursor* SetItemRefAlt(MemoryBlock* block)
    {
        return (ByteCursor*)block;
    }

    internal static unsafe SetRef* CopyTreeHandle(CountRef2* tree, SetRef* target)
    {
        *(int*)target = *(int*)tree;
        return target;
    }

    /// <summary>
    /// Follows the usual order: zero count and first word, then store a(tree, 0, 0) into the first
    /// word.
    /// </summary>
    internal static unsafe CountRef2* InitTreeHandle(CountRef2* tree)
    {
        *(int*)tree = 0;
        *(int*)((byte*)tree + 4) = 0;
        *(void**)tree = a((MemoryBlock*)tree, 0, 0);
        return tree;
    }

    internal static unsafe ElementRef2** MapEntriesEnd(MapCore* map)
    {
        return (ElementRef2**)((byte*)map + 4);
    }

    internal static unsafe ElementRef2** MapEntriesStart(MapCore* map)
    {
        return (ElementRef2**)((byte*)map + 4);
    }

    internal static unsafe ElementRef2** MapKeys(MapCore* map)
    {
        return (ElementRef2**)map;
    }

    internal static unsafe ElementRef2** MapValues(MapCore* map)
    {
        return (ElementRef2**)map;
    }

    internal static unsafe MapRef* MapAsCursor(MapCore* map)
    {
        return (MapRef*)map;
    }

    internal static unsafe void NoOpMap(MapCore* map)
    {
    }

    /// <summary>
    /// Zeroes three consecutive words and calls no helper, so the map starts with no storage.
    /// </summary>
    internal static unsafe MapCore* InitMapCore(MapCore* map)
    {
        *(int*)map = 0;
        *(int*)((byte*)map + 4) = 0;
        *(int*)((byte*)map + 8) = 0;
        return map;
    }

    internal static unsafe bool RefKeysEqual(MemoryBlockRef* left, MemoryBlockRef* right)
    {
        // Compares the first words of the two references, their addresses.
        return *(int*)left == *(int*)right;
    }

    internal static unsafe IntRef* RecordRefFirst(RecordCursor4* cursor)
    {
        return (IntRef*)(*(byte**)cursor + 16);
    }

    internal static unsafe RecordCursor4* SetRecordCursor(RecordCursor4* cursor, EntryPtr* entry, EntryRef* owner)
    {
        *(EntryPtr**)cursor = entry;
        return cursor;
    }

    internal static unsafe EntryPtr** EntryPtrsEnd(EntryRef* entry)
    {
        // The entry's first word points to a three-pointer block; offset 8 is returned here, and
        // offsets 0 and 4 by the two methods below.
        return (EntryPtr**)(*(byte**)entry + 8);
    }

    internal static unsafe EntryPtr** EntryPtrsStart(EntryRef* entry)
    {
        return (EntryPtr**)(*(byte**)entry);
    }

    internal static unsafe EntryPtr** EntryPtrsNext(EntryRef* entry)
    {
        return (EntryPtr**)(*(byte**)entry + 4);
    }

    internal static unsafe EntryRef* TableAsEntry(ListRef* table)
    {
        return (EntryRef*)table;
    }

    internal static unsafe EntryCompare* TableAsCompare(ListRef* table)
    {
        return (EntryCompare*)table;
    }

    internal static unsafe void ClearTable(ListRef* table)
    {
        // Hands the table and the pointer in its first word to a.
        a((NodeListBuffer*)table, *(EntryPtr**)table);
    }

    internal static unsafe ElementRef2** ListEntrySlot(ListCore* list, EntryPtr* entry)
    {
        // The entry's key slot sits 16 bytes into the entry.
        return (ElementRef2**)((byte*)entry + 16);
    }

    /// <summary>
    /// Same release walk as ReleaseNodes and ReleaseLinks, over list entries, with the same offsets
    /// of 8, 0 and 13.
    /// </summary>
    internal static unsafe void ReleaseListEntries(ListCore* list, EntryPtr* entry)
    {
        var current = entry;

        if (*((sbyte*)entry + 13) == 0)
        {
            do
            {
                ReleaseListEntries(list, *(EntryPtr**)((byte*)current + 8));
                current = *(EntryPtr**)current;
                a((NodeListBuffer*)list, entry);
                entry = current;
            } while (*((sbyte*)current + 13) == 0);
        }
    }

    internal static unsafe RecordCursor4* SetListEntry(ListCore* list, RecordCursor4* cursor, ElementRef2** entry)
    {
        *(void**)cursor = a(list, entry);
        return cursor;
    }

    internal static unsafe uint ListCount(ListCore* list)
    {
        return (uint)(*(int*)((byte*)list + 4));
    }

    internal static unsafe ListCore* InitListCore(ListCore* list, EntryCompare* compare)
    {
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(void**)list = b((ListRef*)list);
        return list;
    }

    internal static unsafe bool EntryLess(EntryCompare* compare, ElementRef2** left, ElementRef2** right)
    {
        // Compares the first 32-bit word of each slot as unsigned, so 0xFFFFFFFF is not less than
        // 1.
        return *(uint*)left < *(uint*)right;
    }

    internal static unsafe void NoOpEntryPair(AqTreeList* list, ElementRef2* first, ElementRef2* last)
    {
    }

    internal static unsafe bool EntryListIsEmpty(AqTreeList* list)
    {
        return *(int*)((byte*)list + 8) != *(int*)((byte*)list + 4);
    }

    internal static unsafe uint EntryListCount(AqTreeList* list)
    {
        return (uint)((*(int*)((byte*)list + 8) - *(int*)list) / 28);
    }

    internal static unsafe uint EntryListMaxCount(AqTreeList* list)
    {
        // Same 28-byte-entry bound as EnsureCapacity uses: 153391689 × 28 = 4294967292 is the
        // largest size that fits in 32 bits.
        return 153391689u;
    }

    internal static unsafe void NoOpByteRange(ByteBuffer* buffer, sbyte* first, sbyte* last)
    {
    }

    /// <summary>
    /// Builds a byte buffer of exactly size bytes, with the start, write position and limit at
    /// offsets 0, 4 and 8. It returns false only when size is zero.
    /// </summary>
    internal static unsafe bool InitByteBuffer(ByteBuffer* buffer, uint size)
    {
        *(int*)buffer = 0;
        *(int*)((byte*)buffer + 4) = 0;
        *(int*)((byte*)buffer + 8) = 0;

        // A zero size returns false after the three words are already zeroed, so the buffer is
        // left empty and valid.
        if (size == 0u)
        {
            return false;
        }

        // Sizes above int.MaxValue reach d1 before any allocation is attempted.
        if (size > 2147483647u)
        {
            d1();
        }

        void* memory;
        // The 4096-byte threshold matches AllocateElements. For size 100, due is used, start and
        // position both get the block, and the limit becomes start plus 100.
        if (size >= 4096u)
        {
            memory = AllocateAligned(size);
        }
        else
        {
            memory = due(size);
        }

        *(void**)buffer = memory;
        *(void**)((byte*)buffer + 4) = memory;
        *(byte**)((byte*)buffer + 8) = (byte*)memory + (int)size;
        return true;
    }

    internal static unsafe bool ByteBufferNotEmpty(ByteBuffer* buffer)
    {
        // Compares the limit at offset 8 with the write position at offset 4, and returns true
        // while the position has not reached the limit.
        return *(int*)((byte*)buffer + 8) != *(int*)((byte*)buffer + 4);
    }

    internal static unsafe void ReleaseSpan(SpanHandle* span)
    {
        // Reinterprets the span as a memory block, so ReleaseItems reads its storage pointer from
        // offset 0.
        ReleaseItems((MemoryBlock*)span);
    }

    internal static unsafe HeaderCore* OwnerAsHeader(OwnerRef* owner)
    {
        return (HeaderCore*)owner;
    }

    internal static unsafe OwnerHandle* SetOwnerHeader(OwnerHandle* owner, HeaderRef* header, HeaderCore* core)
    {
        *(HeaderRef**)owner = header;
        return owner;
    }

    internal static unsafe BlockBuffer* PoolAsCore(Allocation* allocation)
    {
        return (BlockBuffer*)allocation;
    }

    internal static unsafe NodeHandleBase* PoolAsNode(BlockBuffer* buffer)
    {
        return (NodeHandleBase*)buffer;
    }

    internal static unsafe NodeHandleBase* ChainAsNode2(ChainHandle* chain)
    {
        return (NodeHandleBase*)chain;
    }

    internal static unsafe ChainCore* ChainAsCore(ChainHandle* chain)
    {
        return (ChainCore*)chain;
    }

    internal static unsafe void ChainAddNode(ChainHandle* chain, EntryRef2* node)
    {
        // Passes the chain, viewed as its core, and the node to a.
        a((ChainCore*)chain, node);
    }

    /// <summary>
    /// Zeroes both words, then stores into the first word the result of c on the chain itself.
    /// </summary>
    internal static unsafe ChainHandle* InitChain(ChainHandle* chain, ControlPtr* control)
    {
        *(int*)chain = 0;
        *(int*)((byte*)chain + 4) = 0;
        *(void**)chain = c(chain);
        return chain;
    }

    internal static unsafe CursorRef2* CopyCursor(QueueHandle2* queue, CursorRef2* target)
    {
        *(int*)target = *(int*)queue;
        return target;
    }

    internal static unsafe PageHandle* PageAsHandle(PageRef* page)
    {
        return (PageHandle*)page;
    }

    internal static unsafe ControlPtr* PageAsControl(PageRef* page)
    {
        return (ControlPtr*)page;
    }

    internal static unsafe CursorRef* PageAsLink(PageHandle* page)
    {
        return (CursorRef*)page;
    }

    internal static unsafe IndexPair* KeyPtrSlot(CursorBlock* cursor)
    {
        return (IndexPair*)(*(byte**)cursor + 16);
    }

    internal static unsafe CursorBlock* SetKeyPtr(CursorBlock* cursor, LinkRef* link, CursorRef* owner)
    {
        *(LinkRef**)cursor = link;
        return cursor;
    }

    internal static unsafe NodeBuffer2* LinkAsPage(LinkHandle* links)
    {
        return (NodeBuffer2*)links;
    }

    internal static unsafe void AddLink(LinkHandle* links, LinkRef* link)
    {
        // Hands the links, viewed as a page buffer, and the link to a.
        a((NodeBuffer2*)links, link);
    }

    /// <summary>
    /// Zeroes count and first word, then stores b's result for the links themselves.
    /// </summary>
    internal static unsafe LinkHandle* InitLinkHandle(LinkHandle* links, ControlPtr* control)
    {
        *(int*)links = 0;
        *(int*)((byte*)links + 4) = 0;
        *(void**)links = b(links);
        return links;
    }

    internal static unsafe short* CastSlotToShort(LinkTable* table, IndexPair* pair)
    {
        // The pair's address is returned as a pointer to its first 16-bit value.
        return (short*)pair;
    }

    internal static unsafe ByteCursor* IndexAsItem(BufferView* view)
    {
        return (ByteCursor*)view;
    }

    internal static unsafe ByteCursor* IndexAsItemAlt(BufferView* view)
    {
        return (ByteCursor*)view;
    }

    internal static unsafe ValueRef2* SetValueRef(ValueRef2* value, ItemCore* item, ByteCursor* cursor)
    {
        *(ItemCore**)value = item;
        return value;
    }

    internal static unsafe SetRef* SetHandleRef(SetRef* handle, ItemCore* item, ByteCursor* cursor)
    {
        *(ItemCore**)handle = item;
        return handle;
    }

    internal static unsafe void ReleaseItems(MemoryBlock* block)
    {
        // Passes the storage pointer from offset 0 and 32 to a, the same size CopyItemToBuffer
        // passes.
        a(*(void**)block, 32u);
    }

    internal static unsafe SpanHandle* InitSpan(SpanHandle* span)
    {
        *(int*)span = 0;
        *(int*)((byte*)span + 4) = 0;
        *(void**)span = a((MemoryBlock*)span, 0, 0);
        return span;
    }

    internal static unsafe void ReleaseTree(CountRef2* tree)
    {
        // Forwards the tree handle to a.
        a(tree);
    }

    internal static unsafe MapRef* IndexAsCursor(IndexHandle* index)
    {
        return (MapRef*)index;
    }

    internal static unsafe uint MaxCursorCount(MapRef* map)
    {
        // Returns the same 28-byte bound as EntryListMaxCount.
        return 153391689u;
    }

    internal static unsafe ElementRef2** MapValuesEnd(MapCore* map)
    {
        // Returns the address of the word at offset 8 of the map.
        return (ElementRef2**)((byte*)map + 8);
    }

    internal static unsafe ElementRef2** MapValuesStart(MapCore* map)
    {
        return (ElementRef2**)((byte*)map + 8);
    }

    internal static unsafe CounterRef* MapAsView(MapCore* map)
    {
        return (CounterRef*)map;
    }

    internal static unsafe CounterRef* MapAsViewAlt(MapCore* map)
    {
        return (CounterRef*)map;
    }

    internal static unsafe MapRef* MapAsCursor2(MapCore* map)
    {
        return (MapRef*)map;
    }

    internal static unsafe ListCursor* ViewAsPtr(HeapBuffer* buffer)
    {
        return (ListCursor*)buffer;
    }

    internal static unsafe EntryCompare* ViewAsCompare(HeapBuffer* buffer)
    {
        return (EntryCompare*)buffer;
    }

    internal static unsafe EntryRef* ViewPtrAsEntry(ListCursor* cursor)
    {
        return (EntryRef*)cursor;
    }

    internal static unsafe IntRef* RefKeyRecord(MemoryBlockRef* reference)
    {
        // The record is 16 bytes into the node that the reference's first word points to.
        return (IntRef*)(*(byte**)reference + 16);
    }

    internal static unsafe MemoryBlockRef* SetRefKey(MemoryBlockRef* reference, EntryPtr* entry, EntryRef* owner)
    {
        *(EntryPtr**)reference = entry;
        return reference;
    }

    internal static unsafe EntryRef* TableAsEntryAlt(ListRef* table)
    {
        return (EntryRef*)table;
    }

    internal static unsafe NodeListBuffer* TableAsRecord(ListRef* table)
    {
        return (NodeListBuffer*)table;
    }

    internal static unsafe void AddTableEntry(ListRef* table, EntryPtr* entry)
    {
        // Hands the table, viewed as a node list, and the entry to a.
        a((NodeListBuffer*)table, entry);
    }

    internal static unsafe ListRef* InitTable2(ListRef* table, EntryCompare* compare)
    {
        *(int*)table = 0;
        *(int*)((byte*)table + 4) = 0;
        *(void**)table = b(table);
        return table;
    }

    internal static unsafe ElementRef2** ListFromRecord(ListCore* list, IntRef* record)
    {
        // Reinterprets the record address as the entry slot, with no offset applied.
        return (ElementRef2**)record;
    }

    internal static unsafe void SortEntries(AqTreeList* list, ElementRef2* first, ElementRef2* last, ElementRef2* destination)
    {
        // Forwards the range and destination to b, with the list reinterpreted as the map cursor b
        // expects.
        b(first, last, destination, (MapRef*)list);
    }

    /// <summary>
    /// Same size selection as AllocateElements, for 28-byte entries. Count 100 gives 2800 bytes
    /// through due, count 200 gives 5600 bytes through AllocateAligned, and count 0 gives null.
    /// </summary>
    internal static unsafe ElementRef2* AllocEntries(MapRef* map, uint count)
    {
        var byteCount = count * 28u;
        void* memory;

        // Above 153391689 the product count × 28 would wrap past 32 bits, so the size is pinned to
        // uint.MaxValue.
        if (153391689u < count)
        {
            byteCount = uint.MaxValue;
            memory = AllocateAligned(byteCount);
        }
        else if (byteCount >= 4096u)
        {
            memory = AllocateAligned(byteCount);
        }
        else if (byteCount != 0u)
        {
            memory = due(byteCount);
        }
        else
        {
            memory = null;
        }

        return (ElementRef2*)memory;
    }

    internal static unsafe BlockBuffer* PoolAsCoreAlt(Allocation* allocation)
    {
        return (BlockBuffer*)allocation;
    }

    internal static unsafe NodeHandleBase* PoolAsNodeAlt(BlockBuffer* buffer)
    {
        return (NodeHandleBase*)buffer;
    }

    internal static unsafe ChainCore* PoolAsCoreAlt2(BlockBuffer* buffer)
    {
        return (ChainCore*)buffer;
    }

    internal static unsafe bool SizeRefsDiffer(HeaderBlock* left, HeaderBlock* right)
    {
        // Compares the first words of the two headers as addresses.
        return *(int*)left != *(int*)right;
    }

    internal static unsafe bool SizeRefsEqual(HeaderBlock* left, HeaderBlock* right)
    {
        return *(int*)left == *(int*)right;
    }

    internal static unsafe CursorRef2* SetCursorNode(CursorRef2* cursor, EntryRef2* node, NodeHandleBase* owner)
    {
        *(EntryRef2**)cursor = node;
        return cursor;
    }

    /// <summary>
    /// Recomputes only the first word from c. The count at offset 4 is not reset, unlike InitChain.
    /// </summary>
    internal static unsafe void RefreshChain(ChainHandle* chain)
    {
        *(void**)chain = c(chain);
    }

    internal static unsafe NodeBuffer2* PageAsCore(PageHandle* page)
    {
        return (NodeBuffer2*)page;
    }

    internal static unsafe BlockRef2* SetPairLink(BlockRef2* block, LinkRef* link, CursorRef* owner)
    {
        *(LinkRef**)block = link;
        return block;
    }

    /// <summary>
    /// Replaces only the first word with b's result and leaves the count alone.
    /// </summary>
    internal static unsafe void RefreshLinkHandle(LinkHandle* links)
    {
        *(void**)links = b(links);
    }

    internal static unsafe void CopyItemToBuffer(MemoryBlock* block, ItemCore* item)
    {
        // Hands item to a with 32, the same size ReleaseItems uses for item storage.
        a((void*)item, 32u);
    }

    internal static unsafe MemoryBlock* InitItemCore(MemoryBlock* block)
    {
        *(int*)block = 0;
        *(int*)((byte*)block + 4) = 0;
        *(void**)block = a(block, 0, 0);
        return block;
    }

    internal static unsafe CounterRef* IndexAsView(IndexHandle* index)
    {
        return (CounterRef*)index;
    }

    internal static unsafe CounterRef* IndexAsViewAlt(IndexHandle* index)
    {
        return (CounterRef*)index;
    }

    internal static unsafe MapRef* IndexAsCursor2(IndexHandle* index)
    {
        return (MapRef*)index;
    }

    internal static unsafe ListCursor* ViewAsPtrAlt(HeapBuffer* buffer)
    {
        return (ListCursor*)buffer;
    }

    internal static unsafe EntryRef* ViewPtrAsEntryAlt(ListCursor* cursor)
    {
        return (EntryRef*)cursor;
    }

    internal static unsafe NodeListBuffer* ViewPtrAsRecord(ListCursor* cursor)
    {
        return (NodeListBuffer*)cursor;
    }

    internal static unsafe ArrayHeader* SetRecordSlot(ArrayHeader* header, EntryPtr* entry, EntryRef* owner)
    {
        *(EntryPtr**)header = entry;
        return header;
    }

    /// <summary>
    /// Replaces only the table's first word with b's result, keeping the count at offset 4.
    /// </summary>
    internal static unsafe void RefreshTable(ListRef* table)
    {
        *(void**)table = b(table);
    }

    internal static unsafe void SortEntriesFlag(AqTreeList* list, ElementRef2* first, ElementRef2* last, ElementRef2* destination, CopyFlag flag)
    {
        // Forwards the range and destination to b with the list viewed as a map cursor, the same
        // call SortEntries makes.
        b(first, last, destination, (MapRef*)list);
    }

    internal static unsafe HeaderBlock* RefreshSizeRef(HeaderBlock* header)
    {
        // Runs b on the header viewed as a raw pointer, then returns the same header.
        b((RawPointer*)header);
        return header;
    }

    internal static unsafe HeaderBlock* SetSizeRef(HeaderBlock* header, EntryRef2* node, NodeHandleBase* owner)
    {
        *(EntryRef2**)header = node;
        return header;
    }

    internal static unsafe CursorBlock* RefreshKeyPtr(CursorBlock* cursor)
    {
        // Runs b on the cursor viewed as a block reference and returns the cursor.
        b((BlockRef2*)cursor);
        return cursor;
    }

    internal static unsafe uint* ItemCountField(MemoryBlock* block)
    {
        // Returns the address of the 32-bit count at offset 4 of the block.
        return (uint*)((byte*)block + 4);
    }

    internal static unsafe ListBuffer* ItemAsSlot(MemoryBlock* block)
    {
        return (ListBuffer*)block;
    }
}
