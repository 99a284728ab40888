/*
 * Manages native dynamic arrays described by 12-byte headers of three 32-bit addresses: the first
 * element at offset 0, one past the last used element at 4, and the end of the allocated block at
 * 8, for element sizes of 4, 8, 12, 24, 40 and 52 bytes. Move routines take over a source header
 * by copying its three words and then zeroing the source. The MoveVector routines without a tag
 * parameter first pass the target to a separate call, and they skip all work when both pointers
 * match. Per-size helpers index, count, advance and copy element ranges by byte arithmetic, and
 * the reserve routines bound the requested count before growing. Composite record copiers hand
 * each embedded header at its fixed offset to these or other per-field routines, and further
 * helpers fill records with zeros, -1 or fixed defaults.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Copies the three header words to target and zeroes them in source, so the block is
	/// referenced only through target afterwards. Whatever target held before is overwritten
	/// without being passed anywhere. If target and source are the same pointer, the header ends up
	/// zeroed.
	/// </summary>
	internal static unsafe EntryBuffer *MoveHeader12(EntryBuffer *target, EntryBuffer *source)
	{
		*(int *)target = *(int *)source;
		*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
		*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
		*(int *)source = 0;
		*(int *)((nint)source + 4) = 0;
		*(int *)((nint)source + 8) = 0;
		return target;
	}

	/// <summary>
	/// Returns its argument unchanged; the other pointer-returning identity helpers below behave
	/// the same way.
	/// </summary>
	internal static unsafe Allocator2 *GetSelf4(Allocator2 *target)
	{
		return target;
	}

	/// <summary>
	/// Same three-word transfer and source zeroing as MoveHeader12, but the target is not returned.
	/// </summary>
	internal static unsafe void MoveHeader12Tagged(EntryBuffer *target, EntryBuffer *source, Allocator tag)
	{
		*(int *)target = *(int *)source;
		*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
		*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
		*(int *)source = 0;
		*(int *)((nint)source + 4) = 0;
		*(int *)((nint)source + 8) = 0;
	}

	/// <summary>
	/// The body is empty, so calling it changes neither argument.
	/// </summary>
	internal static unsafe void NoOpEmptyHeader(EmptyHeader *target, EmptyHeader *source)
	{
	}

	/// <summary>
	/// The sink keeps its write position at offset 4. b is called with that address and the source,
	/// then the position moves on by one 12-byte slot, so 0x2000 becomes 0x200C. Nothing is
	/// compared with a capacity, so room for the slot must already exist.
	/// </summary>
	internal static unsafe void AppendElement(Sink *target, EffectStore *source)
	{
		b((EffectStore *)*(int *)((nint)target + 4), source);
		*(int *)((nint)target + 4) = *(int *)((nint)target + 4) + 12;
	}

	/// <summary>
	/// Same steps as AppendElement: b writes at the position stored at offset 4, which then
	/// advances by 12.
	/// </summary>
	internal static unsafe void AppendElementCopy(Sink *target, EffectStore *source)
	{
		b((EffectStore *)*(int *)((nint)target + 4), source);
		*(int *)((nint)target + 4) = *(int *)((nint)target + 4) + 12;
	}

	internal static unsafe void NoOpItem40Ref(BlockEntry **target, BlockEntry **source)
	{
	}

	internal static unsafe void NoOpPair(NodeHandle2 *target, NodeHandle2 *source, CopyFlag tag)
	{
	}

	internal static unsafe Allocator2 *GetAllocatorRef(Allocator2 *target)
	{
		return target;
	}

	/// <summary>
	/// Zeroes all three words, leaving a header with no block, no elements and no capacity.
	/// </summary>
	internal static unsafe EmptyHeader *ClearEmptyHeader(EmptyHeader *target, Allocator2 *allocator)
	{
		*(int *)target = 0;
		*(int *)((nint)target + 4) = 0;
		*(int *)((nint)target + 8) = 0;
		return target;
	}

	internal static unsafe Item24 *GetItem24(Item24 *target)
	{
		return target;
	}

	internal static unsafe Item24 *GetItem24End(Item24 *target)
	{
		return target;
	}

	internal static unsafe EffectStore *GetElement(EffectStore *target)
	{
		return target;
	}

	/// <summary>
	/// Forwards dest and source to b in that order.
	/// </summary>
	internal static unsafe void ConstructElementRange(Builder *builder, EffectStore *dest, EffectStore *source)
	{
		b(dest, source);
	}

	internal static unsafe void NoOpItem40RefDestroy(BlockEntry **target, BlockEntry **source, CopyFlag tag)
	{
	}

	/// <summary>
	/// Divides the byte distance by the 40-byte element size, truncating. For example, first 0x1000
	/// and last 0x1078 are 120 bytes apart and give 3. Both pointers must lie in the same array
	/// with last not before first.
	/// </summary>
	internal static unsafe int CountItems40(BlockEntry *first, BlockEntry *last)
	{
		return (int)(((nint)last - (nint)first) / 40);
	}

	/// <summary>
	/// Returns the address offset whole elements away. Offset 2 adds 80 bytes, and a negative
	/// offset moves backwards.
	/// </summary>
	internal static unsafe BlockEntry *OffsetItem40(BlockEntry *target, int offset)
	{
		return (BlockEntry *)(offset * 40 + (nint)target);
	}

	/// <summary>
	/// Walks [first, last) in 40-byte steps and calls a for each destination/source pair, front to
	/// back. It returns the address just past the last slot written. An empty range makes no calls
	/// and returns dest itself. Because copying runs forward, a destination overlapping the source
	/// at a higher address would read slots that were already overwritten.
	/// </summary>
	internal static unsafe BlockEntry *CopyItems40(BlockEntry *first, BlockEntry *last, BlockEntry *dest)
	{
		BlockEntry *input;
		BlockEntry *output = dest;
		input = first;
		if ((nint)first != (nint)last)
		{
			do
			{
				a(output, input);
				output = (BlockEntry *)((nint)output + 40);
				input = (BlockEntry *)((nint)input + 40);
			} while ((nint)input != (nint)last);
		}
		return output;
	}

	internal static unsafe Allocator2 *GetSelfAllocator(Allocator2 *target)
	{
		return target;
	}

	/// <summary>
	/// Zeroes the three words of a Header, the same as ClearEmptyHeader.
	/// </summary>
	internal static unsafe Header *ResetHeader(Header *target, Allocator3 allocator, Allocator2 *source)
	{
		*(int *)target = 0;
		*(int *)((nint)target + 4) = 0;
		*(int *)((nint)target + 8) = 0;
		return target;
	}

	/// <summary>
	/// Same truncating division by 40 as CountItems40.
	/// </summary>
	internal static unsafe int CountItems40Tagged(BlockEntry *first, BlockEntry *last, CountTag tag)
	{
		return (int)(((nint)last - (nint)first) / 40);
	}

	/// <summary>
	/// Moves the pointer stored at target, not target itself, by offset whole 40-byte elements. The
	/// stored address is read and written as a 32-bit int.
	/// </summary>
	internal static unsafe void AdvanceItem40(BlockEntry **target, int offset)
	{
		*(int *)target = *(int *)target + offset * 40;
	}

	/// <summary>
	/// Same forward walk as CopyItems40, but it advances the parameters directly; it returns one
	/// past the last destination slot.
	/// </summary>
	internal static unsafe BlockEntry *CopyItems40Tagged(BlockEntry *first, BlockEntry *last, BlockEntry *dest, AllocatorStateB state)
	{
		if ((nint)first != (nint)last)
		{
			do
			{
				a(dest, first);
				dest = (BlockEntry *)((nint)dest + 40);
				first = (BlockEntry *)((nint)first + 40);
			} while ((nint)first != (nint)last);
		}
		return dest;
	}

	internal static unsafe void AdvanceItem40Tagged(BlockEntry **target, int offset, CountTag tag)
	{
		*(int *)target = *(int *)target + offset * 40;
	}

	/// <summary>
	/// The layout used here is a ValueList header at 0 and a BlockVector header at 12; each is
	/// paired with the matching source field.
	/// </summary>
	internal static unsafe Container24 *CopyContainer24(Container24 *target, Container24 *source)
	{
		a((ValueList *)target, (ValueList *)source);
		djy((BlockVector *)((nint)target + 12), (BlockVector *)((nint)source + 12));
		return target;
	}

	/// <summary>
	/// Copies field by field over a 64-byte layout: a 4-byte-element vector at 0, floats at 12, 16
	/// and 20, ContourBuffer headers at 24 and 36, a 12-byte-element vector at 48 and an int at 60.
	/// The vectors at 0 and 48 go through MoveVector4 and MoveVector12, so for distinct records
	/// those source headers are zeroed afterwards. The scalars are plain copies.
	/// </summary>
	internal static unsafe Record64 *CopyRecord64(Record64 *target, Record64 *source)
	{
		MoveVector4((UintList *)target, (UintList *)source);
		*(float *)((nint)target + 12) = *(float *)((nint)source + 12);
		*(float *)((nint)target + 16) = *(float *)((nint)source + 16);
		*(float *)((nint)target + 20) = *(float *)((nint)source + 20);
		a((ContourBuffer *)((nint)target + 24), (ContourBuffer *)((nint)source + 24));
		a((ContourBuffer *)((nint)target + 36), (ContourBuffer *)((nint)source + 36));
		MoveVector12((EntryList *)((nint)target + 48), (EntryList *)((nint)source + 48));
		*(int *)((nint)target + 60) = *(int *)((nint)source + 60);
		return target;
	}

	/// <summary>
	/// Copies the float at 0, the ints at 4 and 8, and seven floats from 12 to 36 directly. It then
	/// passes the 12-byte fields at 40, 52 and 64 to MoveIntBuffer in that order.
	/// </summary>
	internal static unsafe Matrix *CopyMatrix(Matrix *target, Matrix *source)
	{
		*(float *)target = *(float *)source;
		*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
		*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
		*(float *)((nint)target + 12) = *(float *)((nint)source + 12);
		*(float *)((nint)target + 16) = *(float *)((nint)source + 16);
		*(float *)((nint)target + 20) = *(float *)((nint)source + 20);
		*(float *)((nint)target + 24) = *(float *)((nint)source + 24);
		*(float *)((nint)target + 28) = *(float *)((nint)source + 28);
		*(float *)((nint)target + 32) = *(float *)((nint)source + 32);
		*(float *)((nint)target + 36) = *(float *)((nint)source + 36);
		MoveIntBuffer((ChannelTail *)((nint)target + 40), (ChannelTail *)((nint)source + 40));
		MoveIntBuffer((ChannelTail *)((nint)target + 52), (ChannelTail *)((nint)source + 52));
		MoveIntBuffer((ChannelTail *)((nint)target + 64), (ChannelTail *)((nint)source + 64));
		return target;
	}

	/// <summary>
	/// Three ContourBuffer headers laid back to back at offsets 0, 12 and 24.
	/// </summary>
	internal static unsafe Triple *CopyTriple(Triple *target, Triple *source)
	{
		a((ContourBuffer *)target, (ContourBuffer *)source);
		a((ContourBuffer *)((nint)target + 12), (ContourBuffer *)((nint)source + 12));
		a((ContourBuffer *)((nint)target + 24), (ContourBuffer *)((nint)source + 24));
		return target;
	}

	/// <summary>
	/// Copies two ints at 0 and 4, passes the ContourBuffer fields at 8 and 20 to cub, then hands
	/// the EntryList at 32 to AssignVector12. Unlike MoveVector12, AssignVector12 itself writes
	/// nothing into the source header.
	/// </summary>
	internal static unsafe Pair28 *CopyPair28(Pair28 *target, Pair28 *source)
	{
		*(int *)target = *(int *)source;
		*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
		cub((ContourBuffer *)((nint)target + 8), (ContourBuffer *)((nint)source + 8));
		cub((ContourBuffer *)((nint)target + 20), (ContourBuffer *)((nint)source + 20));
		AssignVector12((EntryList *)((nint)target + 32), (EntryList *)((nint)source + 32));
		return target;
	}

	/// <summary>
	/// Four ItemList headers at 12-byte steps, each moved with MoveVector12Alt. A distinct source
	/// Quad is left with four zeroed headers.
	/// </summary>
	internal static unsafe Quad *CopyQuad(Quad *target, Quad *source)
	{
		MoveVector12Alt((ItemList *)target, (ItemList *)source);
		MoveVector12Alt((ItemList *)((nint)target + 12), (ItemList *)((nint)source + 12));
		MoveVector12Alt((ItemList *)((nint)target + 24), (ItemList *)((nint)source + 24));
		MoveVector12Alt((ItemList *)((nint)target + 36), (ItemList *)((nint)source + 36));
		return target;
	}

	/// <summary>
	/// Passes the ContourBuffer fields at 0 and 12 to cub, copies the int at 24, then passes the
	/// BoolList header at 28 to cjz.
	/// </summary>
	internal static unsafe Record28 *CopyRecord28(Record28 *target, Record28 *source)
	{
		cub((ContourBuffer *)target, (ContourBuffer *)source);
		cub((ContourBuffer *)((nint)target + 12), (ContourBuffer *)((nint)source + 12));
		*(int *)((nint)target + 24) = *(int *)((nint)source + 24);
		cjz((BoolList *)((nint)target + 28), (BoolList *)((nint)source + 28));
		return target;
	}

	/// <summary>
	/// Two ContourBuffer headers at 0 and 12, each passed to a with its source counterpart.
	/// </summary>
	internal static unsafe Pair24 *CopyPair24(Pair24 *target, Pair24 *source)
	{
		a((ContourBuffer *)target, (ContourBuffer *)source);
		a((ContourBuffer *)((nint)target + 12), (ContourBuffer *)((nint)source + 12));
		return target;
	}

	/// <summary>
	/// Same two ContourBuffer fields as CopyPair24, plus a plain int copy at offset 24.
	/// </summary>
	internal static unsafe Record24 *CopyRecord24(Record24 *target, Record24 *source)
	{
		a((ContourBuffer *)target, (ContourBuffer *)source);
		a((ContourBuffer *)((nint)target + 12), (ContourBuffer *)((nint)source + 12));
		*(int *)((nint)target + 24) = *(int *)((nint)source + 24);
		return target;
	}

	/// <summary>
	/// The whole record is one RefList header, so this reduces to MoveVector8 on it.
	/// </summary>
	internal static unsafe CountHeader *CopyWrapper(CountHeader *target, CountHeader *source)
	{
		MoveVector8((RefList *)target, (RefList *)source);
		return target;
	}

	/// <summary>
	/// Handles a ContourBuffer at 0, then moves the RefList at 12, which leaves the source's list
	/// zeroed when the records differ.
	/// </summary>
	internal static unsafe Record16 *CopyRecord16(Record16 *target, Record16 *source)
	{
		a((ContourBuffer *)target, (ContourBuffer *)source);
		MoveVector8((RefList *)((nint)target + 12), (RefList *)((nint)source + 12));
		return target;
	}

	internal static unsafe CountCursor *CopyWrapper12(CountCursor *target, CountCursor *source)
	{
		MoveVector12((EntryList *)target, (EntryList *)source);
		return target;
	}

	/// <summary>
	/// The last element sits 8 bytes before the end address, so end 0x3010 gives 0x3008. On an
	/// empty vector this points 8 bytes before the first slot, so emptiness must be checked first.
	/// </summary>
	internal static unsafe Pointer8 *GetLastPointer8(RefList *list)
	{
		return (Pointer8 *)(*(int *)((nint)list + 4) - 8);
	}

	/// <summary>
	/// Computes begin plus index × 8, so index 3 gives begin + 24. The index is never compared with
	/// the end, and index × 8 is computed in 32 bits.
	/// </summary>
	internal static unsafe Pointer8 *GetPointer8At(RefList *list, uint index)
	{
		return (Pointer8 *)((int)(index * 8) + *(int *)list);
	}

	/// <summary>
	/// Setting end equal to begin empties the vector while keeping its block and capacity. No
	/// per-element routine runs for the dropped entries.
	/// </summary>
	internal static unsafe void ResetVector8End(RefList *list)
	{
		*(int *)((nint)list + 4) = *(int *)list;
	}

	/// <summary>
	/// Forwards the list and item to dqg unchanged.
	/// </summary>
	internal static unsafe void PushPointer8(RefList *list, Pointer8 *item)
	{
		dqg(list, item);
	}

	/// <summary>
	/// If the pointers differ, c is called on target before its three words are overwritten with
	/// the source's. The source is then zeroed so the block has a single header. With the same
	/// pointer passed twice nothing changes; without that check, the final stores would zero the
	/// header that was just copied.
	/// </summary>
	internal static unsafe RefList *MoveVector8(RefList *target, RefList *source)
	{
		if ((nint)target != (nint)source)
		{
			c(target);
			*(int *)target = *(int *)source;
			*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
			*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
			*(int *)source = 0;
			*(int *)((nint)source + 4) = 0;
			*(int *)((nint)source + 8) = 0;
		}
		return target;
	}

	/// <summary>
	/// The list counts as empty when begin equals end; the capacity word plays no part.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsVector12AltEmpty(ItemList *list)
	{
		byte result;
		if (*(int *)list == *(int *)((nint)list + 4))
			result = 1;
		else
			result = 0;
		return result != 0;
	}

	/// <summary>
	/// Same guarded move as MoveVector8, except bxm is called on target before it takes over the
	/// source's words.
	/// </summary>
	internal static unsafe ItemList *MoveVector12Alt(ItemList *target, ItemList *source)
	{
		if ((nint)target != (nint)source)
		{
			bxm(target);
			*(int *)target = *(int *)source;
			*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
			*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
			*(int *)source = 0;
			*(int *)((nint)source + 4) = 0;
			*(int *)((nint)source + 8) = 0;
		}
		return target;
	}

	/// <summary>
	/// Computes begin plus index × 12, so index 2 gives begin + 24. Each such element is itself an
	/// EntryBuffer header.
	/// </summary>
	internal static unsafe EntryBuffer *GetVector12At(EntryList *list, uint index)
	{
		return (EntryBuffer *)((int)(index * 12) + *(int *)list);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsVector12Empty(EntryList *list)
	{
		byte result;
		if (*(int *)list == *(int *)((nint)list + 4))
			result = 1;
		else
			result = 0;
		return result != 0;
	}

	/// <summary>
	/// For distinct lists, passes the target and the source's begin and end addresses to a. The
	/// source's capacity word is not read and its header is not written here. Assigning a list to
	/// itself does nothing.
	/// </summary>
	internal static unsafe EntryList *AssignVector12(EntryList *target, EntryList *source)
	{
		if ((nint)target != (nint)source)
		{
			AllocationTag tag;
			a(target, (EntryBuffer *)*(int *)source, (EntryBuffer *)*(int *)((nint)source + 4), tag);
		}
		return target;
	}

	/// <summary>
	/// Guarded move like MoveVector8, with a called on target before the source's words are taken
	/// and zeroed.
	/// </summary>
	internal static unsafe EntryList *MoveVector12(EntryList *target, EntryList *source)
	{
		if ((nint)target != (nint)source)
		{
			a(target);
			*(int *)target = *(int *)source;
			*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
			*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
			*(int *)source = 0;
			*(int *)((nint)source + 4) = 0;
			*(int *)((nint)source + 8) = 0;
		}
		return target;
	}

	/// <summary>
	/// Computes begin plus index × 4, so index 5 gives begin + 20; there is no bound check.
	/// </summary>
	internal static unsafe uint *GetVector4At(UintList *list, uint index)
	{
		return (uint *)((int)(index * 4) + *(int *)list);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsVector4Empty(UintList *list)
	{
		byte result;
		if (*(int *)list == *(int *)((nint)list + 4))
			result = 1;
		else
			result = 0;
		return result != 0;
	}

	/// <summary>
	/// Capacity in elements is (capacity end − begin) &gt;&gt; 2, so a 64-byte block holds 16.
	/// Nothing happens when count already fits. Otherwise count is compared with 1073741823, the
	/// largest value whose byte size fits in 32 bits (1073741823 × 4 = 4294967292), and dvz is
	/// called with the list and count.
	/// </summary>
	internal static unsafe void ReserveVector4(UintList *list, uint count)
	{
		if (count > (uint)((*(int *)((nint)list + 8) - *(int *)list) >> 2))
		{
			if (count > 1073741823)
			{
				bi();
			}
			dvz(list, count);
		}
	}

	/// <summary>
	/// Guarded move for 4-byte-element lists, with a called on target before the source's words are
	/// taken and zeroed.
	/// </summary>
	internal static unsafe UintList *MoveVector4(UintList *target, UintList *source)
	{
		if ((nint)target != (nint)source)
		{
			a(target);
			*(int *)target = *(int *)source;
			*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
			*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
			*(int *)source = 0;
			*(int *)((nint)source + 4) = 0;
			*(int *)((nint)source + 8) = 0;
		}
		return target;
	}

	/// <summary>
	/// Here the EntryBuffer is a header over 52-byte EntryRecord elements, matching
	/// ReserveItem52Capacity. The result is begin plus index × 52, so index 2 gives begin + 104.
	/// </summary>
	internal static unsafe EntryRecord *GetItem52At(EntryBuffer *buffer, uint index)
	{
		return (EntryRecord *)((int)(index * 52) + *(int *)buffer);
	}

	/// <summary>
	/// Empty when the first and end words match, whatever the capacity.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsItem12Empty(EntryBuffer *buffer)
	{
		byte result;
		if (*(int *)buffer == *(int *)((nint)buffer + 4))
			result = 1;
		else
			result = 0;
		return result != 0;
	}

	/// <summary>
	/// Returns end minus 24, the last element. The vector must not be empty, or the result lies
	/// before the first slot.
	/// </summary>
	internal static unsafe Item24 *GetLastItem24(ValueList *list)
	{
		return (Item24 *)(*(int *)((nint)list + 4) - 24);
	}

	/// <summary>
	/// Computes begin plus index × 24 with no bound check, so index 4 gives begin + 96.
	/// </summary>
	internal static unsafe Item24 *GetVector24At(ValueList *list, uint index)
	{
		return (Item24 *)((int)(index * 24) + *(int *)list);
	}

	/// <summary>
	/// Empties the list by moving end back to begin; the block and its capacity stay.
	/// </summary>
	internal static unsafe void ResetVector24End(ValueList *list)
	{
		*(int *)((nint)list + 4) = *(int *)list;
	}

	/// <summary>
	/// Capacity is (capacity end − begin) / 24, so a 240-byte block holds 10. Nothing happens when
	/// count fits. Otherwise count is compared with 178956970, the largest count with count × 24 ≤
	/// 4294967295 (178956970 × 24 = 4294967280), and dwa is called with the list and count.
	/// </summary>
	internal static unsafe void ReserveVector24(ValueList *list, uint count)
	{
		if (count > (uint)((*(int *)((nint)list + 8) - *(int *)list) / 24))
		{
			if (count > 178956970)
			{
				bg();
			}
			dwa(list, count);
		}
	}

	internal static unsafe void PushVector24(ValueList *list, Item24 *item)
	{
		b(list, item);
	}

	internal static unsafe void NoOpMarkers(MarkerA *target, MarkerB *source)
	{
	}

	/// <summary>
	/// This raw transfer skips both the aliasing check and the call on target that MoveVector8
	/// makes. The target's old words are overwritten as they are, and passing the same header twice
	/// leaves it zeroed. The other tagged move routines below follow the same steps for their own
	/// list types.
	/// </summary>
	internal static unsafe void MoveVector8Tagged(RefList *target, RefList *source, Allocator tag)
	{
		*(int *)target = *(int *)source;
		*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
		*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
		*(int *)source = 0;
		*(int *)((nint)source + 4) = 0;
		*(int *)((nint)source + 8) = 0;
	}

	internal static unsafe void NoOpMarkPair(ItemRange *target, ItemAllocator *source)
	{
	}

	internal static unsafe void MoveVector12AltTagged(ItemList *target, ItemList *source, Allocator tag)
	{
		*(int *)target = *(int *)source;
		*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
		*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
		*(int *)source = 0;
		*(int *)((nint)source + 4) = 0;
		*(int *)((nint)source + 8) = 0;
	}

	internal static unsafe void NoOpTokenPair(EntryTable *target, BlockSpan *source)
	{
	}

	internal static unsafe void NoOpTokenPairAlt(EntryTable *target, BlockSpan *source)
	{
	}

	internal static unsafe void MoveVector12Tagged(EntryList *target, EntryList *source, Allocator tag)
	{
		*(int *)target = *(int *)source;
		*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
		*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
		*(int *)source = 0;
		*(int *)((nint)source + 4) = 0;
		*(int *)((nint)source + 8) = 0;
	}

	internal static unsafe void NoOpTokenPairCD(TokenC *target, TokenD *source)
	{
	}

	internal static unsafe void MoveVector4Tagged(UintList *target, UintList *source, Allocator tag)
	{
		*(int *)target = *(int *)source;
		*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
		*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
		*(int *)source = 0;
		*(int *)((nint)source + 4) = 0;
		*(int *)((nint)source + 8) = 0;
	}

	/// <summary>
	/// Compares the capacity end at offset 8 with the used end at 4. It reports whether one more
	/// slot is free without growing, not whether the list holds items, so a full non-empty list
	/// returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasItem24(ValueList *list)
	{
		int result;
		if (*(int *)((nint)list + 8) == *(int *)((nint)list + 4))
			result = 0;
		else
			result = 1;
		return (byte)result != 0;
	}

	internal static unsafe void MoveVector8TaggedAlt(RefList *target, RefList *source, Allocator tag)
	{
		*(int *)target = *(int *)source;
		*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
		*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
		*(int *)source = 0;
		*(int *)((nint)source + 4) = 0;
		*(int *)((nint)source + 8) = 0;
	}

	internal static unsafe void MoveVector12AltTaggedAlt(ItemList *target, ItemList *source, Allocator tag)
	{
		*(int *)target = *(int *)source;
		*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
		*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
		*(int *)source = 0;
		*(int *)((nint)source + 4) = 0;
		*(int *)((nint)source + 8) = 0;
	}

	internal static unsafe void MoveVector12TaggedAlt(EntryList *target, EntryList *source, Allocator tag)
	{
		*(int *)target = *(int *)source;
		*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
		*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
		*(int *)source = 0;
		*(int *)((nint)source + 4) = 0;
		*(int *)((nint)source + 8) = 0;
	}

	internal static unsafe void MoveVector4TaggedAlt(UintList *target, UintList *source, Allocator tag)
	{
		*(int *)target = *(int *)source;
		*(int *)((nint)target + 4) = *(int *)((nint)source + 4);
		*(int *)((nint)target + 8) = *(int *)((nint)source + 8);
		*(int *)source = 0;
		*(int *)((nint)source + 4) = 0;
		*(int *)((nint)source + 8) = 0;
	}

	internal static unsafe void NoOpMarkerA(MarkerA *target, MarkerA *source)
	{
	}

	internal static unsafe void NoOpMark1(ItemRange *target, ItemRange *source)
	{
	}

	internal static unsafe void NoOpTokenA(EntryTable *target, EntryTable *source)
	{
	}

	internal static unsafe void NoOpTokenC(TokenC *target, TokenC *source)
	{
	}

	internal static unsafe RefList *GetVector8Self(RefList *target)
	{
		return target;
	}

	internal static unsafe RefList *GetVector8SelfAlt(RefList *target)
	{
		return target;
	}

	internal static unsafe ItemList *GetVector12AltSelf(ItemList *target)
	{
		return target;
	}

	internal static unsafe ItemList *GetVector12AltSelfAlt(ItemList *target)
	{
		return target;
	}

	internal static unsafe EntryList *GetVector12Self(EntryList *target)
	{
		return target;
	}

	/// <summary>
	/// Forwards the list and the [first, last) range to a together with a local AllocationTag.
	/// </summary>
	internal static unsafe void ConstructVector12Range(EntryList *list, EntryBuffer *first, EntryBuffer *last)
	{
		AllocationTag tag;
		a(list, first, last, tag);
	}

	internal static unsafe EntryList *GetVector12SelfAlt(EntryList *target)
	{
		return target;
	}

	internal static unsafe EntryList *GetVector12SelfAltTwo(EntryList *target)
	{
		return target;
	}

	internal static unsafe UintList *GetVector4Self(UintList *target)
	{
		return target;
	}

	internal static unsafe UintList *GetVector4SelfAlt(UintList *target)
	{
		return target;
	}

	internal static unsafe void NoOpMarkerB(MarkerB *target, MarkerB *source)
	{
	}

	internal static unsafe void NoOpMark2(ItemAllocator *target, ItemAllocator *source)
	{
	}

	internal static unsafe void NoOpTokenB(BlockSpan *target, BlockSpan *source)
	{
	}

	internal static unsafe void NoOpTokenBAlt(BlockSpan *target, BlockSpan *source)
	{
	}

	internal static unsafe void NoOpTokenD(TokenD *target, TokenD *source)
	{
	}

	/// <summary>
	/// Passes the range, the destination and the list header reinterpreted as a TableSlot to b, and
	/// returns b's result.
	/// </summary>
	internal static unsafe Item24 *ConstructItem24Range(ValueList *list, Item24 *first, Item24 *last, Item24 *dest)
	{
		return b(first, last, dest, (TableSlot *)list);
	}

	internal static unsafe void NoOpItem12Ref(EntryBuffer **target, EntryBuffer **source)
	{
	}

	internal static unsafe void NoOpMarkerBTagged(MarkerB *target, MarkerB *source, Allocator tag)
	{
	}

	internal static unsafe void NoOpMark2Tagged(ItemAllocator *target, ItemAllocator *source, Allocator tag)
	{
	}

	internal static unsafe void NoOpTokenBTagged(BlockSpan *target, BlockSpan *source, Allocator tag)
	{
	}

	internal static unsafe void NoOpTokenBDestroy(BlockSpan *target, BlockSpan *source, CopyFlag tag)
	{
	}

	internal static unsafe void NoOpTokenDTagged(TokenD *target, TokenD *source, Allocator tag)
	{
	}

	/// <summary>
	/// The header is zeroed first, so a zero count leaves a valid empty list and returns false. For
	/// a nonzero count the bound is 357913941, whose byte size fits in 32 bits (× 12 = 4294967292).
	/// After the call to a, begin and end both hold the new block and the capacity end lies count ×
	/// 12 bytes further on; 3 elements at 0x1000 give 0x1024.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReserveVector12Capacity(EntryList *list, uint count)
	{
		*(int *)list = 0;
		*(int *)((nint)list + 4) = 0;
		*(int *)((nint)list + 8) = 0;
		if (count == 0)
		{
			return false;
		}
		if (count > 357913941)
		{
			bj();
		}
		EntryBuffer* buffer = a((BlockSpan *)list, count);
		*(int *)list = (int)buffer;
		*(int *)((nint)list + 4) = (int)buffer;
		*(int *)((nint)list + 8) = (int)((int)count * 12 + (nint)buffer);
		return true;
	}

	internal static unsafe void NoOpItem12RefDestroy(EntryBuffer **target, EntryBuffer **source, CopyFlag tag)
	{
	}

	/// <summary>
	/// Divides the byte distance by 12, truncating, so 36 bytes give 3.
	/// </summary>
	internal static unsafe int CountItems12(EntryBuffer *first, EntryBuffer *last)
	{
		return (int)(((nint)last - (nint)first) / 12);
	}

	/// <summary>
	/// Passes the range, the destination and the list header reinterpreted as a BlockSpan to a, and
	/// returns a's result.
	/// </summary>
	internal static unsafe EntryBuffer *ConstructItem12Range(EntryList *list, EntryBuffer *first, EntryBuffer *last, EntryBuffer *dest)
	{
		return a(first, last, dest, (BlockSpan *)list);
	}

	internal static unsafe EntryBuffer *OffsetItem12(EntryBuffer *target, int offset)
	{
		return (EntryBuffer *)(offset * 12 + (nint)target);
	}

	/// <summary>
	/// Each element is itself a header over 52-byte records, so every step goes through
	/// AssignItem12Range, which hands over the source element's record range rather than its three
	/// words. Returns one past the last destination written; an empty range returns dest.
	/// </summary>
	internal static unsafe EntryBuffer *CopyItems12(EntryBuffer *first, EntryBuffer *last, EntryBuffer *dest)
	{
		EntryBuffer *input;
		EntryBuffer *output = dest;
		input = first;
		if ((nint)first != (nint)last)
		{
			do
			{
				AssignItem12Range(output, input);
				output = (EntryBuffer *)((nint)output + 12);
				input = (EntryBuffer *)((nint)input + 12);
			} while ((nint)input != (nint)last);
		}
		return output;
	}

	internal static unsafe MarkerB *GetMarkerBSelf(MarkerB *target)
	{
		return target;
	}

	internal static unsafe ItemAllocator *GetMark2Self(ItemAllocator *target)
	{
		return target;
	}

	internal static unsafe BlockSpan *GetTokenBSelf(BlockSpan *target)
	{
		return target;
	}

	internal static unsafe TokenD *GetTokenDSelf(TokenD *target)
	{
		return target;
	}

	internal static unsafe int CountItems12Tagged(EntryBuffer *first, EntryBuffer *last, CountTag tag)
	{
		return (int)(((nint)last - (nint)first) / 12);
	}

	internal static unsafe void AdvanceItem12(EntryBuffer **target, int offset)
	{
		*(int *)target = *(int *)target + offset * 12;
	}

	/// <summary>
	/// Same per-element assignment loop as CopyItems12, advancing the parameters directly.
	/// </summary>
	internal static unsafe EntryBuffer *CopyItems12Tagged(EntryBuffer *first, EntryBuffer *last, EntryBuffer *dest, AllocatorStateB state)
	{
		if ((nint)first != (nint)last)
		{
			do
			{
				AssignItem12Range(dest, first);
				dest = (EntryBuffer *)((nint)dest + 12);
				first = (EntryBuffer *)((nint)first + 12);
			} while ((nint)first != (nint)last);
		}
		return dest;
	}

	/// <summary>
	/// For distinct elements, passes the target header and the source's record range [begin, end)
	/// to a; with the same pointer nothing is done.
	/// </summary>
	internal static unsafe EntryBuffer *AssignItem12Range(EntryBuffer *target, EntryBuffer *source)
	{
		if ((nint)target != (nint)source)
		{
			AllocationTag tag;
			a(target, (EntryRecord *)*(int *)source, (EntryRecord *)*(int *)((nint)source + 4), tag);
		}
		return target;
	}

	internal static unsafe void NoOpEmptyHeaderAllocator(EmptyHeader *target, Allocator2 *source)
	{
	}

	internal static unsafe void AdvanceItem12Tagged(EntryBuffer **target, int offset, CountTag tag)
	{
		*(int *)target = *(int *)target + offset * 12;
	}

	internal static unsafe EntryBuffer *GetItem12Self(EntryBuffer *target)
	{
		return target;
	}

	internal static unsafe void ConstructItem12RangeAey(EntryBuffer *buffer, EntryRecord *first, EntryRecord *last)
	{
		AllocationTag tag;
		a(buffer, first, last, tag);
	}

	internal static unsafe void NoOpAllocator(Allocator2 *target, Allocator2 *source)
	{
	}

	/// <summary>
	/// The appender keeps its write position at offset 4. a is called with that slot and the item,
	/// then the position advances by 12 bytes, with no capacity check.
	/// </summary>
	internal static unsafe void AppendItem12(Appender *appender, EntryBuffer *item)
	{
		a((EntryBuffer *)*(int *)((nint)appender + 4), item);
		*(int *)((nint)appender + 4) = *(int *)((nint)appender + 4) + 12;
	}

	internal static unsafe void NoOpItem52Ref(EntryRecord **target, EntryRecord **source)
	{
	}

	internal static unsafe void NoOpAllocatorDestroy(Allocator2 *target, Allocator2 *source, CopyFlag tag)
	{
	}

	/// <summary>
	/// Same steps as ReserveVector12Capacity for 52-byte records. The bound is 82595524 (× 52 =
	/// 4294967248 ≤ 4294967295). Begin and end are set to the new block and the capacity end lies
	/// count × 52 bytes further on, so 2 records at 0x4000 give 0x4068.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReserveItem52Capacity(EntryBuffer *buffer, uint count)
	{
		*(int *)buffer = 0;
		*(int *)((nint)buffer + 4) = 0;
		*(int *)((nint)buffer + 8) = 0;
		if (count == 0)
		{
			return false;
		}
		if (count > 82595524)
		{
			bh();
		}
		EntryRecord* records = a((Allocator2 *)buffer, count);
		*(int *)buffer = (int)records;
		*(int *)((nint)buffer + 4) = (int)records;
		*(int *)((nint)buffer + 8) = (int)((int)count * 52 + (nint)records);
		return true;
	}

	internal static unsafe EntryBuffer *GetItem12SelfAlt(EntryBuffer *target)
	{
		return target;
	}

	internal static unsafe void CopyItem12Pair(BlockSpan *span, EntryBuffer *target, EntryBuffer *source)
	{
		a(target, source);
	}

	internal static unsafe void NoOpItem52RefDestroy(EntryRecord **target, EntryRecord **source, CopyFlag tag)
	{
	}

	/// <summary>
	/// Divides the byte distance by 52, truncating, so 156 bytes give 3.
	/// </summary>
	internal static unsafe int CountItems52(EntryRecord *first, EntryRecord *last)
	{
		return (int)(((nint)last - (nint)first) / 52);
	}

	internal static unsafe EntryRecord *ConstructItem52Range(EntryBuffer *buffer, EntryRecord *first, EntryRecord *last, EntryRecord *dest)
	{
		return a(first, last, dest, (Allocator2 *)buffer);
	}

	internal static unsafe EntryRecord *OffsetItem52(EntryRecord *target, int offset)
	{
		return (EntryRecord *)(offset * 52 + (nint)target);
	}

	/// <summary>
	/// Each 52-byte record is copied in two parts: the first 12 bytes through cti, and the 40-byte
	/// BlockEntry at offset 12 through a. The second call reads from output + delta, where delta =
	/// first − dest is fixed before the loop. Since output and input advance together, output +
	/// delta always equals input. For example, dest 0x5000 and first 0x6000 give delta 0x1000, so
	/// the record at 0x5034 reads from 0x6034.
	/// </summary>
	internal static unsafe EntryRecord *CopyItems52(EntryRecord *first, EntryRecord *last, EntryRecord *dest)
	{
		EntryRecord *output = dest;
		EntryRecord *input = first;
		if ((nint)first != (nint)last)
		{
			int delta = (int)((nint)first - (nint)dest);
			do
			{
				cti((EffectStore *)output, (EffectStore *)input);
				a((BlockEntry *)((nint)output + 12), (BlockEntry *)((nint)output + delta + 12));
				output = (EntryRecord *)((nint)output + 52);
				input = (EntryRecord *)((nint)input + 52);
			} while ((nint)input != (nint)last);
		}
		return output;
	}

	internal static unsafe Allocator2 *GetAllocatorSelf(Allocator2 *target, Allocator2 *source)
	{
		return target;
	}

	internal static unsafe int CountItems52Tagged(EntryRecord *first, EntryRecord *last, CountTag tag)
	{
		return (int)(((nint)last - (nint)first) / 52);
	}

	internal static unsafe void AdvanceItem52(EntryRecord **target, int offset)
	{
		*(int *)target = *(int *)target + offset * 52;
	}

	/// <summary>
	/// Same two-part copy per record as CopyItems52, reading the BlockEntry part straight from
	/// first + 12.
	/// </summary>
	internal static unsafe EntryRecord *CopyItems52Tagged(EntryRecord *first, EntryRecord *last, EntryRecord *dest, AllocatorStateB state)
	{
		if ((nint)first != (nint)last)
		{
			do
			{
				cti((EffectStore *)dest, (EffectStore *)first);
				a((BlockEntry *)((nint)dest + 12), (BlockEntry *)((nint)first + 12));
				dest = (EntryRecord *)((nint)dest + 52);
				first = (EntryRecord *)((nint)first + 52);
			} while ((nint)first != (nint)last);
		}
		return dest;
	}

	/// <summary>
	/// Copies a single record in the same two parts: cti for bytes 0 to 11 and a for the BlockEntry
	/// at 12.
	/// </summary>
	internal static unsafe EntryRecord *CopyItem52Pair(EntryRecord *target, EntryRecord *source)
	{
		cti((EffectStore *)target, (EffectStore *)source);
		a((BlockEntry *)((nint)target + 12), (BlockEntry *)((nint)source + 12));
		return target;
	}

	/// <summary>
	/// Moves the stored record pointer by offset × 52 bytes.
	/// </summary>
	internal static unsafe void AdvanceItem52Tagged(EntryRecord **target, int offset, CountTag tag)
	{
		*(int *)target = *(int *)target + offset * 52;
	}

	/// <summary>
	/// Zeroes the holder's three words so it holds an empty list.
	/// </summary>
	internal static unsafe Holder4 *ClearHolder4(Holder4 *holder)
	{
		*(int *)holder = 0;
		*(int *)((nint)holder + 4) = 0;
		*(int *)((nint)holder + 8) = 0;
		return holder;
	}

	internal static unsafe Getter5 *GetGetter5Self(Getter5 *target)
	{
		return target;
	}

	/// <summary>
	/// Passes the whole holder to a as a BoolList.
	/// </summary>
	internal static unsafe void DestroyHolder4(Holder4 *holder)
	{
		a((BoolList *)holder);
	}

	internal static unsafe Holder4 *CopyHolder4(Holder4 *target, Holder4 *source)
	{
		MoveIntVector((BoolList *)target, (BoolList *)source);
		return target;
	}

	/// <summary>
	/// Only the AqTreeList at offset 12 is passed to a; the floats at 0 to 8 and the ints at 24 and
	/// 28 are left alone.
	/// </summary>
	internal static unsafe void DestroyHolder7(Holder7 *holder)
	{
		a((AqTreeList *)((nint)holder + 12));
	}

	/// <summary>
	/// Copies floats at 0, 4 and 8, passes the AqTreeList at 12 to a with its source field, then
	/// copies the ints at 24 and 28.
	/// </summary>
	internal static unsafe Holder7 *CopyHolder7(Holder7 *target, Holder7 *source)
	{
		*(float *)target = *(float *)source;
		*(float *)((nint)target + 4) = *(float *)((nint)source + 4);
		*(float *)((nint)target + 8) = *(float *)((nint)source + 8);
		a((AqTreeList *)((nint)target + 12), (AqTreeList *)((nint)source + 12));
		*(int *)((nint)target + 24) = *(int *)((nint)source + 24);
		*(int *)((nint)target + 28) = *(int *)((nint)source + 28);
		return target;
	}

	internal static unsafe Holder9 *ClearHolder9(Holder9 *holder)
	{
		*(int *)holder = 0;
		*(int *)((nint)holder + 4) = 0;
		*(int *)((nint)holder + 8) = 0;
		return holder;
	}

	internal static unsafe void DestroyHolder9(Holder9 *holder)
	{
		a((AqTreeList *)holder);
	}

	internal static unsafe Holder9 *CopyHolder9(Holder9 *target, Holder9 *source)
	{
		a((AqTreeList *)target, (AqTreeList *)source);
		return target;
	}

	internal static unsafe void DestroyHolder11(Holder11 *holder)
	{
		a((AqTreeList *)((nint)holder + 12));
	}

	internal static unsafe Holder12 *ClearHolder12(Holder12 *holder)
	{
		*(int *)holder = 0;
		*(int *)((nint)holder + 4) = 0;
		*(int *)((nint)holder + 8) = 0;
		return holder;
	}

	internal static unsafe void DestroyHolder12(Holder12 *holder)
	{
		a((AqTreeList *)holder);
	}

	/// <summary>
	/// Fills in defaults: floats 0.5, 0.5, 500000 and 30 at offsets 0 to 12, and -1 in the ints at
	/// 16, 20, 24, 28 and 40. The words at 32 and 36 are not written, so they keep whatever the
	/// memory held.
	/// </summary>
	internal static unsafe Config *InitConfigDefaults(Config *config)
	{
		*(float *)config = 0.5f;
		*(float *)((nint)config + 4) = 0.5f;
		*(float *)((nint)config + 8) = 500000;
		*(float *)((nint)config + 12) = 30;
		*(int *)((nint)config + 16) = -1;
		*(int *)((nint)config + 20) = -1;
		*(int *)((nint)config + 40) = -1;
		*(int *)((nint)config + 24) = -1;
		*(int *)((nint)config + 28) = -1;
		return config;
	}

	internal static unsafe Holder14 *ClearHolder14(Holder14 *holder)
	{
		*(int *)holder = 0;
		*(int *)((nint)holder + 4) = 0;
		*(int *)((nint)holder + 8) = 0;
		return holder;
	}

	/// <summary>
	/// Sets all four ints to -1; the store order does not matter because each targets its own
	/// offset.
	/// </summary>
	internal static unsafe Sentinel *InitSentinel(Sentinel *sentinel)
	{
		*(int *)sentinel = -1;
		*(int *)((nint)sentinel + 4) = -1;
		*(int *)((nint)sentinel + 12) = -1;
		*(int *)((nint)sentinel + 8) = -1;
		return sentinel;
	}

	internal static unsafe Holder16 *ClearHolder16(Holder16 *holder)
	{
		*(int *)holder = 0;
		*(int *)((nint)holder + 4) = 0;
		*(int *)((nint)holder + 8) = 0;
		return holder;
	}

	internal static unsafe void DestroyHolder14(Holder14 *holder)
	{
		a((AqTreeList *)holder);
	}

	internal static unsafe void DestroyHolder16(Holder16 *holder)
	{
		a((AqTreeList *)holder);
	}

	internal static unsafe Holder14 *CopyHolder14(Holder14 *target, Holder14 *source)
	{
		a((AqTreeList *)target, (AqTreeList *)source);
		return target;
	}

	internal static unsafe Holder16 *CopyHolder16(Holder16 *target, Holder16 *source)
	{
		a((AqTreeList *)target, (AqTreeList *)source);
		return target;
	}

	/// <summary>
	/// Zeroes six doubles at 8 through 48, sets the bytes at 0 and 60 to 1, the float at 56 to 0.5
	/// and the int at 64 to 7000. Bytes 1 to 7 and 61 to 63 are not written.
	/// </summary>
	internal static unsafe Settings *InitSettings(Settings *settings)
	{
		*(double *)((nint)settings + 8) = 0;
		*(double *)((nint)settings + 32) = 0;
		*(double *)((nint)settings + 16) = 0;
		*(double *)((nint)settings + 40) = 0;
		*(double *)((nint)settings + 24) = 0;
		*(double *)((nint)settings + 48) = 0;
		*(sbyte *)settings = 1;
		*(float *)((nint)settings + 56) = 0.5f;
		*(sbyte *)((nint)settings + 60) = 1;
		*(int *)((nint)settings + 64) = 7000;
		return settings;
	}

	internal static unsafe NativeObject *GetSelferSelf(NativeObject *target)
	{
		return target;
	}

	/// <summary>
	/// Sets the three floats at 0, 4 and 8 to zero.
	/// </summary>
	internal static unsafe Zeroed *ZeroZeroed(Zeroed *target)
	{
		*(float *)target = 0f;
		*(float *)((nint)target + 4) = 0;
		*(float *)((nint)target + 8) = 0;
		return target;
	}

	/// <summary>
	/// Passes the holder, reinterpreted as a ChannelTail, to b.
	/// </summary>
	internal static unsafe void ClearHolder18(Holder18 *holder)
	{
		b((ChannelTail *)holder);
	}
}
