internal partial class Module1
{
    /// <summary>
    /// Fields are written by raw offset across bytes 0 to 23. The ints at 0, 8 and 16 and the byte
    /// at 4 become zero, the byte at 12 becomes 1, and the float at 20 becomes 30. The same pointer
    /// is returned so the call can be used inside an expression.
    /// </summary>
    internal static unsafe RenderOptions* InitRenderOptions(RenderOptions* options)
    {
        *(int*)((nint)options + 8) = 0;
        *(int*)((nint)options + 16) = 0;
        *(int*)((nint)options + 0) = 0;
        *(sbyte*)((nint)options + 4) = 0;
        *(sbyte*)((nint)options + 12) = 1;
        *(float*)((nint)options + 20) = 30f;
        return options;
    }

    internal static unsafe NodeRef3* ReturnNodeRef(NodeRef3* node)
    {
        return node;
    }

    internal static unsafe LinkRef2* ReturnLinkRef(LinkRef2* link)
    {
        return link;
    }

    /// <summary>
    /// Zeroes the three 32-bit words at offsets 0, 4 and 8. ReleaseTally and CopyTally treat a
    /// Tally as an IndexTriple, so this is the same all-zero state that ClearIndexTriple produces.
    /// </summary>
    internal static unsafe Tally* ResetTally(Tally* tally)
    {
        *(int*)((nint)tally + 0) = 0;
        *(int*)((nint)tally + 4) = 0;
        *(int*)((nint)tally + 8) = 0;
        return tally;
    }

    internal static unsafe void ResetPlacement(Placement* placement)
    {
        // The list that starts at offset 12 of a Placement is the same one that CopyPlacement
        // hands to MoveIntVector.
        a((BoolList*)((nint)placement + 12));
    }

    internal static unsafe void ResetEmitter(Emitter* emitter)
    {
        // The list that starts at offset 8 of an Emitter is the same one that CopyEmitter hands to
        // MoveIntVector.
        a((BoolList*)((nint)emitter + 8));
    }

    internal static unsafe void ReleaseTally(Tally* tally)
    {
        // The Tally is passed as an IndexTriple, which works because both types begin with the
        // same three 32-bit words.
        cxh((IndexTriple*)tally);
    }

    internal static unsafe void ReleaseIndexTriple(IndexTriple* triple)
    {
        cxh(triple);
    }

    internal static unsafe IndexTriple* ClearIndexTriple(IndexTriple* triple)
    {
        *(int*)((nint)triple + 0) = 0;
        *(int*)((nint)triple + 4) = 0;
        *(int*)((nint)triple + 8) = 0;
        return triple;
    }

    internal static unsafe Listener* ClearListener(Listener* listener)
    {
        *(int*)((nint)listener + 0) = 0;
        *(int*)((nint)listener + 4) = 0;
        *(int*)((nint)listener + 8) = 0;
        return listener;
    }

    internal static unsafe Counter* ClearCounter(Counter* counter, InitTag tag)
    {
        *(int*)((nint)counter + 0) = 0;
        *(int*)((nint)counter + 4) = 0;
        *(int*)((nint)counter + 8) = 0;
        return counter;
    }

    internal static unsafe CounterValue* ResetCounter(CounterValue* counter)
    {
        *(int*)((nint)counter + 0) = 0;
        *(int*)((nint)counter + 4) = 0;
        *(int*)((nint)counter + 8) = 0;
        return counter;
    }

    internal static unsafe Observer* ReturnObserver(Observer* observer)
    {
        return observer;
    }

    /// <summary>
    /// Returns true exactly when target is non-null. The U1 attribute marshals the bool as a single
    /// byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasValidatorTarget(NativeHandle* handle, TargetRef* target)
    {
        int result;
        if ((nint)target != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result != 0;
    }

    /// <summary>
    /// Returns true exactly when node is non-null, and returns the bool as one byte, as
    /// HasValidatorTarget does.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasValidatorNode(NativeHandle* handle, NodeRef3* node)
    {
        int result;
        if ((nint)node != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result != 0;
    }

    /// <summary>
    /// The int fields at 0 and 4 and the float at 8 are copied word for word. The list at offset 12
    /// goes through MoveIntVector instead of a plain copy. The destination is returned so calls can
    /// be chained.
    /// </summary>
    internal static unsafe Placement* CopyPlacement(Placement* placement, Placement* source)
    {
        *(int*)((nint)placement + 0) = *(int*)((nint)source + 0);
        *(int*)((nint)placement + 4) = *(int*)((nint)source + 4);
        *(float*)((nint)placement + 8) = *(float*)((nint)source + 8);
        // The list is handed to MoveIntVector rather than copied word by word, so the two
        // Placements do not end up sharing the same list words.
        MoveIntVector((BoolList*)((nint)placement + 12), (BoolList*)((nint)source + 12));
        return placement;
    }

    /// <summary>
    /// Returns true exactly when link is non-null. The result is marshalled as one byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasValidatorLink(NativeHandle* handle, LinkRef2* link)
    {
        int result;
        if ((nint)link != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result != 0;
    }

    /// <summary>
    /// The Emitter layout is two ints at 0 and 4, a three-word list from 8 to 19, three floats at
    /// 20, 24 and 28, and an int at 32. Only the list goes through MoveIntVector. Every other field
    /// is a plain word copy.
    /// </summary>
    internal static unsafe Emitter* CopyEmitter(Emitter* emitter, Emitter* source)
    {
        *(int*)((nint)emitter + 0) = *(int*)((nint)source + 0);
        *(int*)((nint)emitter + 4) = *(int*)((nint)source + 4);
        MoveIntVector((BoolList*)((nint)emitter + 8), (BoolList*)((nint)source + 8));
        *(float*)((nint)emitter + 20) = *(float*)((nint)source + 20);
        *(float*)((nint)emitter + 24) = *(float*)((nint)source + 24);
        *(float*)((nint)emitter + 28) = *(float*)((nint)source + 28);
        *(int*)((nint)emitter + 32) = *(int*)((nint)source + 32);
        return emitter;
    }

    /// <summary>
    /// Despite the name, this goes through MoveIntexTriple's move logic in MoveIndexTriple. The
    /// source's three words end up zero, and the destination's old contents are first passed to
    /// cxh. Copying a tally onto itself changes nothing.
    /// </summary>
    internal static unsafe Tally* CopyTally(Tally* tally, Tally* source)
    {
        MoveIndexTriple((IndexTriple*)tally, (IndexTriple*)source);
        return tally;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreFirstTwoEqual(IndexTriple* triple)
    {
        // Compares word 0 with word 4 of the triple. A triple that was just zeroed by
        // ClearIndexTriple has both words equal to 0, so it yields true.
        return (byte)(*(int*)((nint)triple + 0) == *(int*)((nint)triple + 4) ? 1 : 0) != 0;
    }

    /// <summary>
    /// The self check matters. Without it, cxh would run on the destination and then the zeroing
    /// below would wipe the data that was meant to be kept.
    /// </summary>
    internal static unsafe IndexTriple* MoveIndexTriple(IndexTriple* triple, IndexTriple* source)
    {
        if ((nint)triple != (nint)source)
        {
            // The destination's current contents go to cxh before they are overwritten. The three
            // source words are then copied, and the source is zeroed so that only one triple holds
            // them.
            cxh(triple);
            *(int*)((nint)triple + 0) = *(int*)((nint)source + 0);
            *(int*)((nint)triple + 4) = *(int*)((nint)source + 4);
            *(int*)((nint)triple + 8) = *(int*)((nint)source + 8);
            *(int*)((nint)source + 0) = 0;
            *(int*)((nint)source + 4) = 0;
            *(int*)((nint)source + 8) = 0;
        }

        return triple;
    }

    internal static unsafe void BindListener(Listener* listener, Observer* observer)
    {
    }

    /// <summary>
    /// Performs the same word move as MoveIndexTriple, but it has no self check and does not call
    /// cxh on the destination. Any previous destination contents are overwritten as they are, so
    /// the destination should hold nothing yet.
    /// </summary>
    internal static unsafe void MoveConstructIndexTriple(IndexTriple* triple, IndexTriple* source, Allocator allocator)
    {
        *(int*)((nint)triple + 0) = *(int*)((nint)source + 0);
        *(int*)((nint)triple + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)triple + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)source + 0) = 0;
        *(int*)((nint)source + 4) = 0;
        *(int*)((nint)source + 8) = 0;
    }

    /// <summary>
    /// This body is identical to MoveConstructIndexTriple. The three words are moved and the source
    /// is left zeroed.
    /// </summary>
    internal static unsafe void MoveIndexTripleWithTag(IndexTriple* triple, IndexTriple* source, Allocator allocator)
    {
        *(int*)((nint)triple + 0) = *(int*)((nint)source + 0);
        *(int*)((nint)triple + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)triple + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)source + 0) = 0;
        *(int*)((nint)source + 4) = 0;
        *(int*)((nint)source + 8) = 0;
    }

    internal static unsafe void CopyListener(Listener* listener, Listener* source)
    {
    }

    internal static unsafe IndexTriple* ReturnIndexTriple(IndexTriple* triple)
    {
        return triple;
    }

    internal static unsafe IndexTriple* GetIndexTriple(IndexTriple* triple)
    {
        return triple;
    }

    internal static unsafe void CopyObserver(Observer* observer, Observer* source)
    {
    }

    internal static unsafe void MoveObserver(Observer* observer, Observer* source, Allocator allocator)
    {
    }

    internal static unsafe Observer* GetObserver(Observer* observer)
    {
        return observer;
    }

    /// <summary>
    /// A Group is 20 bytes: a word at 0, a count word at 4, and a three-word item list from 8 to
    /// 19. Initialising sets the count to -1 and empties the item list.
    /// </summary>
    internal static unsafe void InitGroup(Group* group)
    {
        *(int*)((nint)group + 4) = -1;
        // DestroyItems runs dbi on every item vector and then sets the list's end back to its
        // begin. The begin and capacity words at 8 and 16 are left as they were.
        DestroyItems((ItemList2*)((nint)group + 8));
    }

    internal static unsafe int GetGroupCount(Group* group)
    {
        // Returns the stored word at offset 4, which InitGroup sets to -1 and WriteGroup emits. It
        // is not derived from the item list; GetGroupItemCount gives that.
        return *(int*)((nint)group + 4);
    }

    internal static unsafe ItemList2* GetGroupItems(Group* group)
    {
        return (ItemList2*)((nint)group + 8);
    }

    internal static unsafe ItemList2* GetGroupItemList(Group* group)
    {
        return (ItemList2*)((nint)group + 8);
    }

    internal static unsafe uint GetGroupItemCount(Group* group)
    {
        // The item list's begin pointer is at offset 8 and its end pointer at 12, and each
        // ItemVector is 12 bytes. For example, an end 36 bytes past the begin gives 36 / 12 = 3
        // items.
        return (uint)((*(int*)((nint)group + 8 + 4) - *(int*)((nint)group + 8)) / 12);
    }

    internal static unsafe ItemVector* GetGroupItemAt(Group* group, uint index)
    {
        // The address is computed as begin plus index times 12 in 32-bit int arithmetic. The index
        // is not checked, so callers must keep it below GetGroupItemCount.
        return (ItemVector*)((int)(index * 12u) + *(int*)((nint)group + 8));
    }

    internal static unsafe void SetGroupCount(Group* group, int count)
    {
        *(int*)((nint)group + 4) = count;
    }

    internal static unsafe uint GetItemVectorCapacity(ItemVector* vector)
    {
        // Takes the element count, which is the byte span from begin to end shifted right by 4,
        // adds one, and multiplies by 16. For example, 3 elements (48 bytes) give (3 + 1) * 16 =
        // 64, and an empty vector gives 16. This counts elements in use, not reserved capacity.
        return (uint)((((*(int*)((nint)vector + 4) - *(int*)((nint)vector + 0)) >> 4) + 1) * 16);
    }

    internal static unsafe uint ComputeGroupSize(Group* group)
    {
        // Starts from a fixed 16 and adds GetItemVectorCapacity for each item. For example, items
        // holding 0 and 3 elements give 16 + 16 + 64 = 96.
        uint size = 16u;
        ItemList2* items = (ItemList2*)((nint)group + 8);
        // The item count is recomputed from the begin and end words on every pass rather than
        // cached.
        for (uint index = 0u; index < (uint)((*(int*)((nint)items + 4) - *(int*)items) / 12); index++)
        {
            size = GetItemVectorCapacity((ItemVector*)((int)(index * 12u) + *(int*)((nint)group + 8))) + size;
        }

        return size;
    }

    internal static unsafe uint ComputeGroupListSize(GroupList* list)
    {
        // Groups are 20 bytes apart. The result is 16 plus ComputeGroupSize of each group, so an
        // empty group list measures 16.
        uint size = 16u;
        for (uint index = 0u; index < (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 20); index++)
        {
            size = ComputeGroupSize((Group*)((int)(index * 20u) + *(int*)((nint)list + 0))) + size;
        }

        return size;
    }

    internal static unsafe uint ComputeEntryListSize(EntryList3* list)
    {
        // Entries are GroupLists spaced 12 bytes apart. Each adds its own ComputeGroupListSize on
        // top of a base of 16, which gives the size WriteEntryList reserves for.
        uint size = 16u;
        for (uint index = 0u; index < (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 12); index++)
        {
            size = ComputeGroupListSize((GroupList*)((int)(index * 12u) + *(int*)((nint)list + 0))) + size;
        }

        return size;
    }

    internal static unsafe uint ComputeChunkListSize(ChunkList* list)
    {
        // Chunks are 16 bytes and are counted by shifting the byte span right by 4. Each chunk is
        // measured as a GroupList through its first 12 bytes, plus 4 more for its extra word. For
        // example, one chunk with an empty group list gives 16 + 16 + 4 = 36.
        uint size = 16u;
        for (uint index = 0u; index < (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) >> 4); index++)
        {
            // Reading a Chunk as a GroupList relies on a chunk starting with a group list's begin,
            // end and capacity words. DestroyChunks makes the same assumption.
            size = ComputeGroupListSize((GroupList*)((int)(index * 16u) + *(int*)((nint)list + 0))) + size + 4u;
        }

        return size;
    }

    internal static unsafe uint ComputeSlotListSize(SlotList* list)
    {
        int size = 12;
        // Slots are 24 bytes. The total is count * 24 + 12 + 4. For example, 0 slots give 16 and 2
        // slots give 48 + 16 = 64.
        uint count = (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 24);
        // For a count of zero the fallback of 12 matches 0 * 24 + 12, so both paths follow the
        // same formula.
        if (0u < count)
        {
            size = (int)count * 24 + 12;
        }

        return (uint)(size + 4);
    }

    internal static unsafe uint ComputeCellListSize(CellList* list)
    {
        // Cells are SlotLists spaced 12 bytes apart, measured on top of a base of 16. For example,
        // cells holding 0 and 2 slots give 16 + 16 + 64 = 96.
        uint size = 16u;
        for (uint index = 0u; index < (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 12); index++)
        {
            size = ComputeSlotListSize((SlotList*)((int)(index * 12u) + *(int*)((nint)list + 0))) + size;
        }

        return size;
    }

    internal static unsafe uint ComputeBlockListSize(BlockList* list)
    {
        // The division comes before the multiplication, so any stray bytes beyond whole 24-byte
        // blocks are dropped. For example, 3 blocks give 72 + 12 = 84. Unlike ComputeSlotListSize,
        // no extra 4 is added.
        return (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 24 * 24 + 12);
    }

    internal static unsafe uint ComputeHeaderSize(ChannelTail* tail)
    {
        // Counts 4-byte entries by shifting right by 2, then adds 16. For example, a span of 20
        // bytes holds 5 entries and gives 5 * 4 + 16 = 36.
        return (uint)(((*(int*)((nint)tail + 4) - *(int*)((nint)tail + 0)) >> 2) * 4 + 16);
    }

    /// <summary>
    /// ComputeGroupListSize runs first so that e receives the total length the buffer should reach.
    /// Then comes the constant 652485696, the group count, each group through WriteGroup, and the
    /// same constant again.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool WriteGroupList(GroupList* list, ByteBuffer* buffer)
    {
        uint size = ComputeGroupListSize(list);
        // The buffer's used length is its end word at 4 minus its begin word at 0. Adding the
        // computed size gives the target total, not just the increase.
        e(buffer, (uint)(*(int*)((nint)buffer + 4) - *(int*)((nint)buffer + 0)) + size);
        a(652485696, buffer);
        // This is the same 20-byte division as the loop bound, so the count passed here matches
        // the number of groups that follow.
        a((uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 20), buffer);
        for (uint index = 0u; index < (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 20); index++)
        {
            // Stops at the first group whose write fails and returns false at once. The closing
            // constant is then not passed, so whatever the buffer already holds stays in place.
            if (!WriteGroup((Group*)((int)(index * 20u) + *(int*)((nint)list + 0)), buffer))
            {
                return false;
            }
        }

        // The same constant that opened the list is passed again after the last group.
        a(652485696, buffer);
        return true;
    }

    /// <summary>
    /// Follows the same pattern one level up. It computes the size, passes e the target length, and
    /// then passes the constant, the entry count, each GroupList through WriteGroupList, and the
    /// constant again. It returns false on the first failing entry.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool WriteEntryList(EntryList3* list, ByteBuffer* buffer)
    {
        uint size = ComputeEntryListSize(list);
        e(buffer, (uint)(*(int*)((nint)buffer + 4) - *(int*)((nint)buffer + 0)) + size);
        a(652485696, buffer);
        a((uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 12), buffer);
        for (uint index = 0u; index < (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 12); index++)
        {
            if (!WriteGroupList((GroupList*)((int)(index * 12u) + *(int*)((nint)list + 0)), buffer))
            {
                return false;
            }
        }

        a(652485696, buffer);
        return true;
    }

    /// <summary>
    /// The group's count word at offset 4 is passed unchanged, so a group that InitGroup left
    /// untouched passes -1. Then the number of 12-byte item vectors follows, each vector is passed
    /// to a, and the constant closes the group.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool WriteGroup(Group* group, ByteBuffer* buffer)
    {
        uint size = ComputeGroupSize(group);
        e(buffer, (uint)(*(int*)((nint)buffer + 4) - *(int*)((nint)buffer + 0)) + size);
        a(652485696, buffer);
        a(*(int*)((nint)group + 4), buffer);
        a((uint)((*(int*)((nint)group + 8 + 4) - *(int*)((nint)group + 8)) / 12), buffer);
        for (uint index = 0u; index < (uint)((*(int*)((nint)group + 8 + 4) - *(int*)((nint)group + 8)) / 12); index++)
        {
            // This overload of a takes an ItemVector and returns a bool. A false result ends the
            // group and makes WriteGroup fail without the closing constant.
            if (!a((ItemVector*)((int)(index * 12u) + *(int*)((nint)group + 8)), buffer))
            {
                return false;
            }
        }

        a(652485696, buffer);
        return true;
    }

    /// <summary>
    /// Mirrors WriteGroupList for cells. It passes the size from ComputeCellListSize to e, then the
    /// constant, the count of 12-byte SlotLists, each SlotList through a, and the constant. It
    /// fails on the first false result.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool WriteCellList(CellList* list, ByteBuffer* buffer)
    {
        uint size = ComputeCellListSize(list);
        e(buffer, (uint)(*(int*)((nint)buffer + 4) - *(int*)((nint)buffer + 0)) + size);
        a(652485696, buffer);
        a((uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 12), buffer);
        for (uint index = 0u; index < (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 12); index++)
        {
            if (!a((SlotList*)((int)(index * 12u) + *(int*)((nint)list + 0)), buffer))
            {
                return false;
            }
        }

        a(652485696, buffer);
        return true;
    }

    /// <summary>
    /// Zeroes the three floats at 0, 4 and 8. ItemVector elements are 16 bytes apart, and the word
    /// at offset 12 is left untouched.
    /// </summary>
    internal static unsafe Vector34* ResetVector3(Vector34* vector)
    {
        *(float*)((nint)vector + 8) = 0;
        *(float*)((nint)vector + 4) = 0;
        *(float*)((nint)vector + 0) = 0;
        return vector;
    }

    /// <summary>
    /// A Bounds3 is two three-float groups, at offsets 0 and 12. All six floats are set to zero,
    /// giving the 24-byte records that BlockList indexes.
    /// </summary>
    internal static unsafe Bounds3* ResetBounds(Bounds3* bounds)
    {
        *(float*)((nint)bounds + 8) = 0;
        *(float*)((nint)bounds + 4) = 0;
        *(float*)((nint)bounds + 0) = 0;
        *(float*)((nint)bounds + 12 + 8) = 0;
        *(float*)((nint)bounds + 12 + 4) = 0;
        *(float*)((nint)bounds + 12) = 0;
        return bounds;
    }

    /// <summary>
    /// Copies all six floats of both three-float groups, so the destination becomes an exact
    /// duplicate of the source and the source is unchanged.
    /// </summary>
    internal static unsafe Bounds3* CopyBounds(Bounds3* bounds, Bounds3* source)
    {
        *(float*)((nint)bounds + 0) = *(float*)((nint)source + 0);
        *(float*)((nint)bounds + 4) = *(float*)((nint)source + 4);
        *(float*)((nint)bounds + 8) = *(float*)((nint)source + 8);
        *(float*)((nint)bounds + 12) = *(float*)((nint)source + 12);
        *(float*)((nint)bounds + 12 + 4) = *(float*)((nint)source + 12 + 4);
        *(float*)((nint)bounds + 12 + 8) = *(float*)((nint)source + 12 + 8);
        return bounds;
    }

    internal static unsafe void SetHeaderValue(ChannelTail* tail, float* value)
    {
        chq(tail, value);
    }

    internal static unsafe Bounds3* GetBlockAt(BlockList* list, uint index)
    {
        // Blocks are 24-byte Bounds3 records. There is no bounds check, so the index must stay
        // below GetBlockCount.
        return (Bounds3*)((int)(index * 24u) + *(int*)((nint)list + 0));
    }

    internal static unsafe Bounds3* GetBlockAtIndex(BlockList* list, uint index)
    {
        return (Bounds3*)((int)(index * 24u) + *(int*)((nint)list + 0));
    }

    internal static unsafe uint GetBlockCount(BlockList* list)
    {
        // This is the byte span from begin to end divided by 24. An empty list, where end equals
        // begin, gives 0.
        return (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 24);
    }

    /// <summary>
    /// Sets end back to begin without visiting the elements. The capacity word at 8 is kept, so
    /// later appends reuse the storage.
    /// </summary>
    internal static unsafe void ClearBlocks(BlockList* list)
    {
        *(int*)((nint)list + 4) = *(int*)((nint)list + 0);
    }

    /// <summary>
    /// Stores the list's address in the range's first word as a 32-bit int.
    /// </summary>
    internal static unsafe BlockRange3* BindBlocks(BlockRange3* range, BlockList* list)
    {
        *(int*)((nint)range + 0) = (int)list;
        return range;
    }

    internal static unsafe SlotList* GetCellAt(CellList* list, uint index)
    {
        return (SlotList*)((int)(index * 12u) + *(int*)((nint)list + 0));
    }

    internal static unsafe SlotList* GetCellAtIndex(CellList* list, uint index)
    {
        return (SlotList*)((int)(index * 12u) + *(int*)((nint)list + 0));
    }

    internal static unsafe uint GetCellCount(CellList* list)
    {
        return (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 12);
    }

    /// <summary>
    /// Runs dcz on every 12-byte SlotList from begin to end. It then sets end to begin, so the list
    /// reads as empty while its capacity word stays as it was.
    /// </summary>
    internal static unsafe void DestroyCells(CellList* list)
    {
        SlotList* current;
        SlotList* end = (SlotList*)*(int*)((nint)list + 4);
        current = (SlotList*)*(int*)((nint)list + 0);
        // When the list is already empty the loop body never runs. The do-while would otherwise
        // call dcz on the end address.
        if ((nint)current != (nint)end)
        {
            do
            {
                dcz(current);
                current = (SlotList*)((nint)current + 12);
            }
            while ((nint)current != (nint)end);
        }

        *(int*)((nint)list + 4) = *(int*)((nint)list + 0);
    }

    internal static unsafe SlotList* AllocateCells(CellAllocator* allocator, SlotList* cells, uint count)
    {
        // The allocator's first word holds the list address that BindCellList stored. That list is
        // passed to a together with the cells and the count.
        CellList* list = (CellList*)*(int*)((nint)allocator + 0);
        return a(cells, count, (BufferView2*)list);
    }

    internal static unsafe CellAllocator* BindCellList(CellAllocator* allocator, CellList* list)
    {
        *(int*)((nint)allocator + 0) = (int)list;
        return allocator;
    }

    internal static unsafe Slot* GetSlotAt(SlotList* list, uint index)
    {
        // Slots are 24 bytes apart. The index is not checked against GetSlotCount.
        return (Slot*)((int)(index * 24u) + *(int*)((nint)list + 0));
    }

    internal static unsafe Slot* GetSlotAtIndex(SlotList* list, uint index)
    {
        return (Slot*)((int)(index * 24u) + *(int*)((nint)list + 0));
    }

    internal static unsafe uint GetSlotCount(SlotList* list)
    {
        return (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 24);
    }

    /// <summary>
    /// Sets end back to begin and runs nothing per slot. DestroySlotRange has an empty body, so
    /// slots need no per-element step here.
    /// </summary>
    internal static unsafe void ClearSlots(SlotList* list)
    {
        *(int*)((nint)list + 4) = *(int*)((nint)list + 0);
    }

    internal static unsafe SlotAllocator* BindSlotList(SlotAllocator* allocator, SlotList* list)
    {
        *(int*)((nint)allocator + 0) = (int)list;
        return allocator;
    }

    internal static unsafe Chunk* GetChunkAt(ChunkList* list, uint index)
    {
        // Chunks are 16 bytes apart, which matches the shift by 4 in GetChunkCount.
        return (Chunk*)((int)(index * 16u) + *(int*)((nint)list + 0));
    }

    internal static unsafe Chunk* GetChunkAtIndex(ChunkList* list, uint index)
    {
        return (Chunk*)((int)(index * 16u) + *(int*)((nint)list + 0));
    }

    internal static unsafe uint GetChunkCount(ChunkList* list)
    {
        return (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) >> 4);
    }

    /// <summary>
    /// Runs ddj on each 16-byte chunk as though it were a GroupList, and then sets end back to
    /// begin. Capacity is kept.
    /// </summary>
    internal static unsafe void DestroyChunks(ChunkList* list)
    {
        Chunk* current;
        Chunk* end = (Chunk*)*(int*)((nint)list + 4);
        current = (Chunk*)*(int*)((nint)list + 0);
        if ((nint)current != (nint)end)
        {
            do
            {
                // The cast works because a chunk's first 12 bytes follow GroupList's layout, as
                // ComputeChunkListSize also assumes.
                ddj((GroupList*)current);
                current = (Chunk*)((nint)current + 16);
            }
            while ((nint)current != (nint)end);
        }

        *(int*)((nint)list + 4) = *(int*)((nint)list + 0);
    }

    internal static unsafe Chunk* AllocateChunks(ChunkAllocator* allocator, Chunk* chunks, uint count)
    {
        // The list comes from the allocator's first word, which BindChunkList set.
        ChunkList* list = (ChunkList*)*(int*)((nint)allocator + 0);
        return a(chunks, count, (BufferCursor2*)list);
    }

    internal static unsafe ChunkAllocator* BindChunkList(ChunkAllocator* allocator, ChunkList* list)
    {
        *(int*)((nint)allocator + 0) = (int)list;
        return allocator;
    }

    internal static unsafe GroupList* GetEntryAt(EntryList3* list, uint index)
    {
        // Entries are 12-byte GroupLists indexed from the begin word, with no bounds check.
        return (GroupList*)((int)(index * 12u) + *(int*)((nint)list + 0));
    }

    internal static unsafe GroupList* GetEntryAtIndex(EntryList3* list, uint index)
    {
        return (GroupList*)((int)(index * 12u) + *(int*)((nint)list + 0));
    }

    internal static unsafe uint GetEntryCount(EntryList3* list)
    {
        return (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 12);
    }

    /// <summary>
    /// Runs ddj on every GroupList in the entry list and then resets end to begin, so the list is
    /// empty but keeps its storage.
    /// </summary>
    internal static unsafe void DestroyEntries(EntryList3* list)
    {
        GroupList* current;
        GroupList* end = (GroupList*)*(int*)((nint)list + 4);
        current = (GroupList*)*(int*)((nint)list + 0);
        if ((nint)current != (nint)end)
        {
            do
            {
                ddj(current);
                current = (GroupList*)((nint)current + 12);
            }
            while ((nint)current != (nint)end);
        }

        *(int*)((nint)list + 4) = *(int*)((nint)list + 0);
    }

    internal static unsafe GroupList* AllocateEntries(RecordAllocator* allocator, GroupList* entries, uint count)
    {
        EntryList3* list = (EntryList3*)*(int*)((nint)allocator + 0);
        return a(entries, count, (NativeCellList*)list);
    }

    internal static unsafe RecordAllocator* BindEntryList(RecordAllocator* allocator, EntryList3* list)
    {
        *(int*)((nint)allocator + 0) = (int)list;
        return allocator;
    }

    internal static unsafe Group* GetGroupAt(GroupList* list, uint index)
    {
        // Groups are 20 bytes apart, matching the division in GetGroupListCount and
        // ComputeGroupListSize.
        return (Group*)((int)(index * 20u) + *(int*)((nint)list + 0));
    }

    internal static unsafe Group* GetGroupAtIndex(GroupList* list, uint index)
    {
        return (Group*)((int)(index * 20u) + *(int*)((nint)list + 0));
    }

    internal static unsafe uint GetGroupListCount(GroupList* list)
    {
        return (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 20);
    }

    internal static unsafe EntryAllocator3* BindGroupList(EntryAllocator3* allocator, GroupList* list)
    {
        *(int*)((nint)allocator + 0) = (int)list;
        return allocator;
    }

    internal static unsafe ItemVector* GetItemAt(ItemList2* list, uint index)
    {
        // Item vectors are 12 bytes apart, matching the three words each one holds: begin, end and
        // capacity.
        return (ItemVector*)((int)(index * 12u) + *(int*)((nint)list + 0));
    }

    internal static unsafe ItemVector* GetItemAtIndex(ItemList2* list, uint index)
    {
        return (ItemVector*)((int)(index * 12u) + *(int*)((nint)list + 0));
    }

    internal static unsafe uint GetItemCount(ItemList2* list)
    {
        return (uint)((*(int*)((nint)list + 4) - *(int*)((nint)list + 0)) / 12);
    }

    /// <summary>
    /// Runs dbi on each 12-byte ItemVector in order and then sets end back to begin. InitGroup
    /// relies on this to empty a group's items.
    /// </summary>
    internal static unsafe void DestroyItems(ItemList2* list)
    {
        ItemVector* current;
        ItemVector* end = (ItemVector*)*(int*)((nint)list + 4);
        current = (ItemVector*)*(int*)((nint)list + 0);
        if ((nint)current != (nint)end)
        {
            do
            {
                dbi(current);
                current = (ItemVector*)((nint)current + 12);
            }
            while ((nint)current != (nint)end);
        }

        *(int*)((nint)list + 4) = *(int*)((nint)list + 0);
    }

    internal static unsafe ItemVector* AllocateItems(ItemAllocator2* allocator, ItemVector* items, uint count)
    {
        // The list address comes from word 0, which BindItemList stored.
        ItemList2* list = (ItemList2*)*(int*)((nint)allocator + 0);
        return a(items, count, (ItemPool*)list);
    }

    internal static unsafe ItemAllocator2* BindItemList(ItemAllocator2* allocator, ItemList2* list)
    {
        *(int*)((nint)allocator + 0) = (int)list;
        return allocator;
    }

    internal static unsafe void ReleaseItemList(ItemList2* list)
    {
        a(list);
    }

    /// <summary>
    /// Zeroes the begin, end and capacity words directly without running dbi on any item. Any
    /// vectors it still held are not passed to dbi first.
    /// </summary>
    internal static unsafe ItemList2* ClearItemList(ItemList2* list)
    {
        *(int*)((nint)list + 0) = 0;
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        return list;
    }

    internal static unsafe Vector34* GetVectorAt(ItemVector* vector, uint index)
    {
        // Elements are 16 bytes apart from the begin pointer. There is no bounds check against
        // GetVectorCount.
        return (Vector34*)((int)(index * 16u) + *(int*)((nint)vector + 0));
    }

    internal static unsafe uint GetVectorCount(ItemVector* vector)
    {
        return (uint)((*(int*)((nint)vector + 4) - *(int*)((nint)vector + 0)) >> 4);
    }

    /// <summary>
    /// Empties the vector by moving end back to begin. The capacity word at 8 is left as it was, so
    /// no storage is given up.
    /// </summary>
    internal static unsafe void ClearVector(ItemVector* vector)
    {
        *(int*)((nint)vector + 4) = *(int*)((nint)vector + 0);
    }

    internal static unsafe void ReserveVector(ItemVector* vector, uint capacity)
    {
        // Capacity here is the byte span from begin to the capacity word, shifted right by 4. If
        // the request does not exceed it, nothing happens, so this never shrinks the vector.
        if (capacity > (uint)((*(int*)((nint)vector + 8) - *(int*)((nint)vector + 0)) >> 4))
        {
            // The limit 268435455 is the largest element count whose byte size still fits in 32
            // bits: 268435455 * 16 = 4294967280. GetVectorMaxSize returns the same value.
            if (capacity > 268435455u)
            {
                b4();
            }

            // This point is reached only when the request exceeds the current capacity. c then
            // receives the vector and the requested element count.
            c(vector, capacity);
        }
    }

    internal static unsafe void AddVectorItem(ItemVector* vector, Vector34* item)
    {
        InsertVectorItem(vector, item);
    }

    internal static unsafe void InsertVectorItem(ItemVector* vector, Vector34* item)
    {
        uint end = (uint)(*(int*)((nint)vector + 4));
        int hasRoom;
        // There is room exactly when the capacity word at 8 differs from the end word at 4. For
        // example, a vector with 2 of 4 slots in use takes the in-place append.
        if (*(int*)((nint)vector + 8) == (int)end)
        {
            hasRoom = 0;
        }
        else
        {
            hasRoom = 1;
        }

        if ((byte)hasRoom != 0)
        {
            AppendVectorItem(vector, item);
        }
        else
        {
            // When the vector is full, dbf receives the vector, the current end address and the
            // item.
            dbf(vector, end, item);
        }
    }

    internal static unsafe void AppendVectorItem(ItemVector* vector, Vector34* item)
    {
        // The item is written into the slot at the current end, and end then advances by one
        // 16-byte element. This path does not check for room; InsertVectorItem checks before
        // calling it.
        AssignVector((Vector34*)*(int*)((nint)vector + 4), item);
        *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 16;
    }

    internal static unsafe Bounds3** GetBeginRef(StoragePointers* pointers)
    {
        // Returns the address of the word at offset 4, which the list helpers in this file read as
        // the end pointer. GetEndRef returns the same address.
        return (Bounds3**)((nint)pointers + 4);
    }

    internal static unsafe Bounds3** GetEndRef(StoragePointers* pointers)
    {
        return (Bounds3**)((nint)pointers + 4);
    }

    internal static unsafe Bounds3** GetStartRef(StoragePointers* pointers)
    {
        // Word 0 of these pointer records is the begin pointer that the list helpers read.
        // GetHeadRef returns the same address.
        return (Bounds3**)((nint)pointers + 0);
    }

    internal static unsafe Bounds3** GetHeadRef(StoragePointers* pointers)
    {
        return (Bounds3**)((nint)pointers + 0);
    }

    internal static unsafe void DisposePointerList(StoragePointers* pointers)
    {
    }

    internal static unsafe SlotList** GetCellBeginRef(CellPointers* pointers)
    {
        return (SlotList**)((nint)pointers + 4);
    }

    internal static unsafe SlotList** GetCellEndRef(CellPointers* pointers)
    {
        return (SlotList**)((nint)pointers + 4);
    }

    internal static unsafe SlotList** GetCellStartRef(CellPointers* pointers)
    {
        return (SlotList**)((nint)pointers + 0);
    }

    internal static unsafe SlotList** GetCellHeadRef(CellPointers* pointers)
    {
        return (SlotList**)((nint)pointers + 0);
    }

    internal static unsafe void DisposeCellRefs(CellPointers* pointers)
    {
    }

    internal static unsafe Slot** GetSlotBeginRef(SlotPointers* pointers)
    {
        return (Slot**)((nint)pointers + 4);
    }

    internal static unsafe Slot** GetSlotEndRef(SlotPointers* pointers)
    {
        return (Slot**)((nint)pointers + 4);
    }

    internal static unsafe Slot** GetSlotStartRef(SlotPointers* pointers)
    {
        return (Slot**)((nint)pointers + 0);
    }

    internal static unsafe Slot** GetSlotHeadRef(SlotPointers* pointers)
    {
        return (Slot**)((nint)pointers + 0);
    }

    internal static unsafe void DisposeSlotRefs(SlotPointers* pointers)
    {
    }

    internal static unsafe Chunk** GetChunkBeginRef(ChunkPointers* pointers)
    {
        return (Chunk**)((nint)pointers + 4);
    }

    internal static unsafe Chunk** GetChunkEndRef(ChunkPointers* pointers)
    {
        return (Chunk**)((nint)pointers + 4);
    }

    internal static unsafe Chunk** GetChunkStartRef(ChunkPointers* pointers)
    {
        return (Chunk**)((nint)pointers + 0);
    }

    internal static unsafe Chunk** GetChunkHeadRef(ChunkPointers* pointers)
    {
        return (Chunk**)((nint)pointers + 0);
    }

    internal static unsafe void DisposeChunkRefs(ChunkPointers* pointers)
    {
    }

    internal static unsafe GroupList** GetRecordBeginRef(Range8Marker* pointers)
    {
        return (GroupList**)((nint)pointers + 4);
    }

    internal static unsafe GroupList** GetRecordEndRef(Range8Marker* pointers)
    {
        return (GroupList**)((nint)pointers + 4);
    }

    internal static unsafe GroupList** GetRecordStartRef(Range8Marker* pointers)
    {
        return (GroupList**)((nint)pointers + 0);
    }

    internal static unsafe GroupList** GetRecordHeadRef(Range8Marker* pointers)
    {
        return (GroupList**)((nint)pointers + 0);
    }

    internal static unsafe void DisposeRecordRefs(Range8Marker* pointers)
    {
    }

    internal static unsafe Vector34** GetVectorBeginRef(VectorPointers* pointers)
    {
        return (Vector34**)((nint)pointers + 4);
    }

    internal static unsafe Vector34** GetVectorEndRef(VectorPointers* pointers)
    {
        return (Vector34**)((nint)pointers + 4);
    }

    internal static unsafe Vector34** GetVectorStartRef(VectorPointers* pointers)
    {
        return (Vector34**)((nint)pointers + 0);
    }

    internal static unsafe Vector34** GetVectorHeadRef(VectorPointers* pointers)
    {
        return (Vector34**)((nint)pointers + 0);
    }

    /// <summary>
    /// Reinterprets the start of the three pointer words as a VectorHeader2 without copying
    /// anything.
    /// </summary>
    internal static unsafe VectorHeader2* CastVectorHeader(VectorPointers* pointers)
    {
        return (VectorHeader2*)((nint)pointers + 0);
    }

    internal static unsafe void DisposeVectorRefs(VectorPointers* pointers)
    {
    }

    internal static unsafe void DestroyBlockRange(BlockList* list, Bounds3* first, Bounds3* last)
    {
    }

    internal static unsafe void DestroyCellRange(CellList* list, SlotList* first, SlotList* last)
    {
        // Runs dcz on each SlotList in the half-open range from first up to, but not including,
        // last. It does not move the list's end, so the caller must update it.
        SlotList* current = first;
        if ((nint)first != (nint)last)
        {
            do
            {
                dcz(current);
                current = (SlotList*)((nint)current + 12);
            }
            while ((nint)current != (nint)last);
        }
    }

    internal static unsafe SlotList* AllocateCellRange(CellList* list, SlotList* cells, uint count)
    {
        // Unlike AllocateCells, the list is passed in directly instead of being read from an
        // allocator's first word.
        return a(cells, count, (BufferView2*)list);
    }

    internal static unsafe void DestroySlotRange(SlotList* list, Slot* first, Slot* last)
    {
    }

    internal static unsafe void DestroyChunkRange(ChunkList* list, Chunk* first, Chunk* last)
    {
        // Runs ddj on each 16-byte chunk in the range from first up to last, with first included
        // and last excluded. The list's end word is left to the caller.
        Chunk* current = first;
        if ((nint)first != (nint)last)
        {
            do
            {
                ddj((GroupList*)current);
                current = (Chunk*)((nint)current + 16);
            }
            while ((nint)current != (nint)last);
        }
    }

    internal static unsafe Chunk* AllocateChunkRange(ChunkList* list, Chunk* chunks, uint count)
    {
        return a(chunks, count, (BufferCursor2*)list);
    }

    internal static unsafe Group** GetGroupBeginRef(GroupPointers* pointers)
    {
        return (Group**)((nint)pointers + 4);
    }

    internal static unsafe Group** GetGroupEndRef(GroupPointers* pointers)
    {
        return (Group**)((nint)pointers + 4);
    }

    internal static unsafe Group** GetGroupStartRef(GroupPointers* pointers)
    {
        return (Group**)((nint)pointers + 0);
    }

    internal static unsafe Group** GetGroupHeadRef(GroupPointers* pointers)
    {
        return (Group**)((nint)pointers + 0);
    }

    internal static unsafe void DisposeGroupRefs(GroupPointers* pointers)
    {
    }

    internal static unsafe void DestroyEntryRange(EntryList3* list, GroupList* first, GroupList* last)
    {
        // Walks 12-byte GroupLists from first up to last and runs ddj on each. An empty range,
        // where first equals last, does nothing.
        GroupList* current = first;
        if ((nint)first != (nint)last)
        {
            do
            {
                ddj(current);
                current = (GroupList*)((nint)current + 12);
            }
            while ((nint)current != (nint)last);
        }
    }

    internal static unsafe GroupList* AllocateEntryRange(EntryList3* list, GroupList* entries, uint count)
    {
        return a(entries, count, (NativeCellList*)list);
    }

    internal static unsafe ItemVector** GetItemBeginRef(ItemPointers* pointers)
    {
        return (ItemVector**)((nint)pointers + 4);
    }

    internal static unsafe ItemVector** GetItemEndRef(ItemPointers* pointers)
    {
        return (ItemVector**)((nint)pointers + 4);
    }

    internal static unsafe ItemVector** GetItemStartRef(ItemPointers* pointers)
    {
        return (ItemVector**)((nint)pointers + 0);
    }

    internal static unsafe ItemVector** GetItemHeadRef(ItemPointers* pointers)
    {
        return (ItemVector**)((nint)pointers + 0);
    }

    internal static unsafe ItemPool* CastItemPoolHeader(ItemPointers* pointers)
    {
        return (ItemPool*)((nint)pointers + 0);
    }

    internal static unsafe void DisposeItemRefs(ItemPointers* pointers)
    {
    }

    /// <summary>
    /// Zeroes the three pointer words without visiting any elements, so this suits only a header
    /// whose storage is not in use.
    /// </summary>
    internal static unsafe ItemPointers* ClearItemPoolHeader(ItemPointers* pointers)
    {
        *(int*)((nint)pointers + 0) = 0;
        *(int*)((nint)pointers + 4) = 0;
        *(int*)((nint)pointers + 8) = 0;
        return pointers;
    }

    internal static unsafe void DestroyItemRange(ItemList2* list, ItemVector* first, ItemVector* last)
    {
        // Runs dbi on each 12-byte ItemVector from first up to last. DestroyItems does the same
        // over the whole list and then also resets the end pointer.
        ItemVector* current = first;
        if ((nint)first != (nint)last)
        {
            do
            {
                dbi(current);
                current = (ItemVector*)((nint)current + 12);
            }
            while ((nint)current != (nint)last);
        }
    }

    internal static unsafe ItemVector* AllocateItemRange(ItemList2* list, ItemVector* items, uint count)
    {
        return a(items, count, (ItemPool*)list);
    }

    internal static unsafe void DestroyVectorRange(ItemVector* vector, Vector34* first, Vector34* last)
    {
    }

    internal static unsafe void DisposeVectorRange(ItemVector* vector, Vector34* first, Vector34* last)
    {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasPendingItems(ItemVector* vector)
    {
        int result;
        // This compares the capacity word with the end word. The result is true while there is
        // spare room for another element, which is the same test InsertVectorItem uses to choose
        // the in-place append.
        if (*(int*)((nint)vector + 8) == *(int*)((nint)vector + 4))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return (byte)result != 0;
    }

    internal static unsafe uint GetVectorCapacity(ItemVector* vector)
    {
        // The reserved element count, taken from begin to the capacity word. This differs from
        // GetItemVectorCapacity, which counts elements in use plus one.
        return (uint)((*(int*)((nint)vector + 8) - *(int*)((nint)vector + 0)) >> 4);
    }

    internal static unsafe uint GetVectorMaxSize(ItemVector* vector)
    {
        // This is the same fixed limit that ReserveVector checks, and it does not depend on the
        // vector passed in.
        return 268435455u;
    }

    internal static unsafe NativeCounterA* AsStorageView(StoragePointers* pointers)
    {
        // Reinterprets the pointer record at its own address. No fields are read or copied.
        return (NativeCounterA*)((nint)pointers + 0);
    }

    internal static unsafe NativeCounterA* AsStorageAlias(StoragePointers* pointers)
    {
        return (NativeCounterA*)((nint)pointers + 0);
    }

    internal static unsafe BufferHandle2* AsStorageRaw(StoragePointers* pointers)
    {
        return (BufferHandle2*)((nint)pointers + 0);
    }

    internal static unsafe CellStorageView* AsCellStorageView(CellPointers* pointers)
    {
        return (CellStorageView*)((nint)pointers + 0);
    }

    internal static unsafe CellStorageView* AsCellStorageAlias(CellPointers* pointers)
    {
        return (CellStorageView*)((nint)pointers + 0);
    }

    internal static unsafe BufferView2* AsCellStorageRaw(CellPointers* pointers)
    {
        return (BufferView2*)((nint)pointers + 0);
    }

    internal static unsafe SlotStorageView* AsSlotStorageView(SlotPointers* pointers)
    {
        return (SlotStorageView*)((nint)pointers + 0);
    }

    internal static unsafe SlotStorageView* AsSlotStorageAlias(SlotPointers* pointers)
    {
        return (SlotStorageView*)((nint)pointers + 0);
    }

    internal static unsafe SlotStorageRaw* AsSlotStorageRaw(SlotPointers* pointers)
    {
        return (SlotStorageRaw*)((nint)pointers + 0);
    }

    internal static unsafe ChunkStorageView* AsChunkStorageView(ChunkPointers* pointers)
    {
        return (ChunkStorageView*)((nint)pointers + 0);
    }

    internal static unsafe ChunkStorageView* AsChunkStorageAlias(ChunkPointers* pointers)
    {
        return (ChunkStorageView*)((nint)pointers + 0);
    }

    internal static unsafe BufferCursor2* AsChunkStorageRaw(ChunkPointers* pointers)
    {
        return (BufferCursor2*)((nint)pointers + 0);
    }

    internal static unsafe NativeCounterD* AsRecordStorageView(Range8Marker* pointers)
    {
        return (NativeCounterD*)((nint)pointers + 0);
    }

    internal static unsafe NativeCounterD* AsRecordStorageAlias(Range8Marker* pointers)
    {
        return (NativeCounterD*)((nint)pointers + 0);
    }

    internal static unsafe NativeCellList* AsRecordStorageRaw(Range8Marker* pointers)
    {
        return (NativeCellList*)((nint)pointers + 0);
    }

    internal static unsafe VectorHeader2* ToVectorHeader(VectorHeaderSource* source)
    {
        return (VectorHeader2*)((nint)source + 0);
    }

    internal static unsafe uint GetVectorHeaderMax(VectorHeader2* header)
    {
        return 268435455u;
    }

    internal static unsafe Vector34** GetVectorCapacityRef(VectorPointers* pointers)
    {
        // The third pointer word, at offset 8, is the capacity end that ReserveVector and
        // InsertVectorItem compare against.
        return (Vector34**)((nint)pointers + 8);
    }

    internal static unsafe VectorFacade* AsVectorFacade(VectorPointers* pointers)
    {
        return (VectorFacade*)((nint)pointers + 0);
    }

    internal static unsafe VectorFacade* AsVectorFacadeAlias(VectorPointers* pointers)
    {
        return (VectorFacade*)((nint)pointers + 0);
    }

    internal static unsafe VectorHeader2* AsVectorHeader(VectorPointers* pointers)
    {
        // Returns the same address as CastVectorHeader, typed as a VectorHeader2.
        return (VectorHeader2*)((nint)pointers + 0);
    }
}
