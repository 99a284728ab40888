/*
 * Manages raw 32-bit memory layouts for growable record arrays and for the composite state structs
 * built from them, working only through byte offsets on pointers. Each array header is three
 * 4-byte address words: begin at 0, end at 4 and capacity end at 8. Element counts come from
 * dividing address gaps by the element stride: 24 for vertex and Record242 records, 32 for
 * MeshPart, 36 for MaterialPart, 12 for Node12 and 60 for RecordItem. Reset helpers zero those
 * words. MoveRecordList and the ListBlock moves free the target's block, take over the source's
 * words and zero the source, while the clear helpers tear down live elements and pull end back to
 * begin but keep capacity. Copy helpers for the larger structs walk fixed field offsets and hand
 * each embedded buffer, list or component to its own routine, so these offsets must agree with the
 * struct sizes they imply.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Returns whether value is non-null. The handle argument is not read, and the U1 marshal
	/// attribute makes the result a single byte when it crosses to native code.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullA(NativeHandle* handle, NullCheckFlagA* value)
	{
		return value != null;
	}

	/// <summary>
	/// Same test as IsNonNullA, here for a NullCheckFlagB pointer; handle is ignored.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullB(NativeHandle* handle, NullCheckFlagB* value)
	{
		return value != null;
	}

	/// <summary>
	/// Zeroes the three consecutive floats at offsets 0, 4 and 8, then returns the same pointer so
	/// calls can be chained.
	/// </summary>
	internal static unsafe VectorBuffer.Vector3Value* ResetVector3Value(VectorBuffer.Vector3Value* value)
	{
		*(float*)value = 0f;
		*(float*)((byte*)value + 4) = 0f;
		*(float*)((byte*)value + 8) = 0f;
		return value;
	}

	/// <summary>
	/// Clears one 24-byte vertex record field by field: the float triple at 8, 12 and 16, the
	/// single bytes at 0 and 1, the float at 4, and the bytes at 20 and 21. Bytes 2, 3, 22 and 23
	/// are never written, so whatever sits there keeps its old contents.
	/// </summary>
	internal static unsafe VectorBuffer.VertexRecord* ResetVertex(VectorBuffer.VertexRecord* vertex)
	{
		*(float*)((byte*)vertex + 8) = 0f;
		*(float*)((byte*)vertex + 8 + 4) = 0f;
		*(float*)((byte*)vertex + 8 + 8) = 0f;
		*(sbyte*)vertex = 0;
		*(sbyte*)((byte*)vertex + 1) = 0;
		*(float*)((byte*)vertex + 4) = 0f;
		*(sbyte*)((byte*)vertex + 20) = 0;
		*(sbyte*)((byte*)vertex + 21) = 0;
		return vertex;
	}

	/// <summary>
	/// Zeroes the three ints at offsets 0, 4 and 8 and returns the pointer.
	/// </summary>
	internal static unsafe IntTriple* ResetIntTriple(IntTriple* triple)
	{
		*(int*)triple = 0;
		*(int*)((byte*)triple + 4) = 0;
		*(int*)((byte*)triple + 8) = 0;
		return triple;
	}

	/// <summary>
	/// The triple is destroyed as a BlockVector, so DestroyBlock, not this method, decides what its
	/// three words mean.
	/// </summary>
	internal static unsafe void DestroyIntTriple(IntTriple* triple)
	{
		DestroyBlock((BlockVector*)triple);
	}

	/// <summary>
	/// Assignment is delegated to MoveAssignBlock, with both pointers reinterpreted as BlockVector;
	/// the target is returned for chaining.
	/// </summary>
	internal static unsafe IntTriple* CopyIntTriple(IntTriple* target, IntTriple* source)
	{
		MoveAssignBlock((BlockVector*)target, (BlockVector*)source);
		return target;
	}

	/// <summary>
	/// A VectorBuffer uses the same three-word begin/end/capacity header as a RecordList. That is
	/// why its reset zeroes the same three words and why its destroy and move calls reinterpret it
	/// as a RecordList.
	/// </summary>
	internal static unsafe VectorBuffer* ResetVectorBuffer(VectorBuffer* buffer)
	{
		*(int*)buffer = 0;
		*(int*)((byte*)buffer + 4) = 0;
		*(int*)((byte*)buffer + 8) = 0;
		return buffer;
	}

	internal static unsafe void DestroyVectorBuffer(VectorBuffer* buffer)
	{
		FreeRecordList((RecordList*)buffer);
	}

	internal static unsafe VectorBuffer* MoveVectorBuffer(VectorBuffer* target, VectorBuffer* source)
	{
		MoveRecordList((RecordList*)target, (RecordList*)source);
		return target;
	}

	/// <summary>
	/// Address of element index: the begin word plus index times 24. For example, index 2 over a
	/// begin of 1000 gives 1048. There is no bounds check, so the caller must keep index below
	/// RecordCount.
	/// </summary>
	internal static unsafe VectorBuffer.VertexRecord* RecordAt(RecordList* list, uint index)
	{
		return (VectorBuffer.VertexRecord*)((int)(index * 24u) + *(int*)list);
	}

	/// <summary>
	/// Live element count is (end - begin) / 24. For example, end 1072 and begin 1000 give 3.
	/// </summary>
	internal static unsafe uint RecordCount(RecordList* list)
	{
		return (uint)((*(int*)((byte*)list + 4) - *(int*)list) / 24);
	}

	/// <summary>
	/// Grows only when count exceeds the current capacity, computed as (capacity end - begin) / 24;
	/// a request at or below capacity returns without touching memory. A count above 178956970, the
	/// largest n with n times 24 below 2^32, goes to ThrowLengthError before ReallocateRecords is
	/// reached.
	/// </summary>
	internal static unsafe void ReserveRecords(RecordList* list, uint count)
	{
		if (count > (uint)((*(int*)((byte*)list + 8) - *(int*)list) / 24))
		{
			if (count > 178956970u)
			{
				ThrowLengthError();
			}
			ReallocateRecords(list, count);
		}
	}

	internal static unsafe void AppendRecord(RecordList* list, VectorBuffer.VertexRecord* record)
	{
		// Appending, including any growth it needs, is delegated entirely to PushRecord.
		PushRecord(list, record);
	}

	internal static unsafe void ClearRecordList(RecordList* list)
	{
		// Clearing here releases the storage through FreeRecordList; it does not merely pull end
		// back to begin as the ListBlock clear helpers do.
		FreeRecordList(list);
	}

	internal static unsafe RecordList* MoveRecordList(RecordList* target, RecordList* source)
	{
		// The self-move guard matters: without it, freeing target would release the very block
		// that is about to be taken from source. Otherwise the old target block is freed, the
		// three words are taken over, and source is zeroed so it no longer refers to that block.
		if (target != source)
		{
			FreeRecordList(target);
			*(int*)target = *(int*)source;
			*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
			*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
			*(int*)source = 0;
			*(int*)((byte*)source + 4) = 0;
			*(int*)((byte*)source + 8) = 0;
		}
		return target;
	}

	internal static unsafe RecordList* ResetRecordList(RecordList* list)
	{
		*(int*)list = 0;
		*(int*)((byte*)list + 4) = 0;
		*(int*)((byte*)list + 8) = 0;
		return list;
	}

	/// <summary>
	/// Returns the address of the end word at offset 4, so callers can read or overwrite the end
	/// pointer in place. TableEndPointerAlt is identical.
	/// </summary>
	internal static unsafe VectorBuffer.VertexRecord** TableEndPointer(RecordTable* table)
	{
		return (VectorBuffer.VertexRecord**)((byte*)table + 4);
	}

	internal static unsafe VectorBuffer.VertexRecord** TableEndPointerAlt(RecordTable* table)
	{
		return (VectorBuffer.VertexRecord**)((byte*)table + 4);
	}

	/// <summary>
	/// The start word sits at offset 0, so the table pointer itself is that word's address.
	/// </summary>
	internal static unsafe VectorBuffer.VertexRecord** TableStartPointer(RecordTable* table)
	{
		return (VectorBuffer.VertexRecord**)table;
	}

	/// <summary>
	/// Reinterprets the table header as a RecordSpan; no data moves.
	/// </summary>
	internal static unsafe RecordSpan* TableAsSpan(RecordTable* table)
	{
		return (RecordSpan*)table;
	}

	internal static unsafe void NoOpTableSpan(RecordTable* table, RecordSpan* span)
	{
	}

	internal static unsafe RecordTable* ResetRecordTable(RecordTable* table)
	{
		*(int*)table = 0;
		*(int*)((byte*)table + 4) = 0;
		*(int*)((byte*)table + 8) = 0;
		return table;
	}

	/// <summary>
	/// Empty body; the range it receives is not read.
	/// </summary>
	internal static unsafe void NoOpRecordRange(RecordList* list, VectorBuffer.VertexRecord* first, VectorBuffer.VertexRecord* last)
	{
	}

	/// <summary>
	/// Compares the capacity-end word at 8 with the end word at 4. It returns true when the block
	/// has unused room after the last element, and false when the list is full, including the
	/// all-zero state.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasRecords(RecordList* list)
	{
		return *(int*)((byte*)list + 8) != *(int*)((byte*)list + 4);
	}

	/// <summary>
	/// Divides capacity end minus begin by 24, so the result is the allocated capacity in records,
	/// not the live count. For example, begin 1000 and capacity end 1240 give 10.
	/// </summary>
	internal static unsafe uint RecordCountChecked(RecordList* list)
	{
		return (uint)((*(int*)((byte*)list + 8) - *(int*)list) / 24);
	}

	/// <summary>
	/// Fixed cap of 178956970 records, which is uint.MaxValue / 24 rounded down, so the byte size
	/// of any allowed count fits in 32 bits. The list argument is not read.
	/// </summary>
	internal static unsafe uint MaxRecordCapacity(RecordList* list)
	{
		return 178956970u;
	}

	/// <summary>
	/// Takes over source's three words and zeroes source. It does not check for a self-move or free
	/// anything target held, so it fits a target that owns no block. Passing the same pointer twice
	/// leaves that header all zero. The allocator argument is unused.
	/// </summary>
	internal static unsafe void MoveRecordListTagged(RecordList* target, RecordList* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	internal static unsafe RecordSpan* CursorAsSpan(RecordCursor3* cursor)
	{
		return (RecordSpan*)cursor;
	}

	/// <summary>
	/// Same 178956970 cap as MaxRecordCapacity; span is not read.
	/// </summary>
	internal static unsafe uint SpanMaxCapacity(RecordSpan* span)
	{
		return 178956970u;
	}

	/// <summary>
	/// Offset 8 is the capacity-end word, unlike TableEndPointer, which returns the end word at
	/// offset 4. TableEndPointerC is identical.
	/// </summary>
	internal static unsafe VectorBuffer.VertexRecord** TableEndPointerB(RecordTable* table)
	{
		return (VectorBuffer.VertexRecord**)((byte*)table + 8);
	}

	internal static unsafe VectorBuffer.VertexRecord** TableEndPointerC(RecordTable* table)
	{
		return (VectorBuffer.VertexRecord**)((byte*)table + 8);
	}

	internal static unsafe VectorBuffer.VertexRecord** TableStartPointerB(RecordTable* table)
	{
		return (VectorBuffer.VertexRecord**)table;
	}

	/// <summary>
	/// Pointer reinterpretation only; the header is not read.
	/// </summary>
	internal static unsafe BufferHandle* TableAsBuffer(RecordTable* table)
	{
		return (BufferHandle*)table;
	}

	internal static unsafe BufferHandle* TableAsBufferB(RecordTable* table)
	{
		return (BufferHandle*)table;
	}

	internal static unsafe RecordSpan* TableAsSpanB(RecordTable* table)
	{
		return (RecordSpan*)table;
	}

	internal static unsafe void NoOpTable(RecordTable* table)
	{
	}

	internal static unsafe void NoOpRecordRangeB(RecordList* list, VectorBuffer.VertexRecord* first, VectorBuffer.VertexRecord* last)
	{
	}

	/// <summary>
	/// Forwards to InsertVertexRange with the list reinterpreted as a span. This variant drops the
	/// returned pointer, while InsertRangeSpanB returns it.
	/// </summary>
	internal static unsafe void InsertRangeSpan(RecordList* list, VectorBuffer.VertexRecord* first, VectorBuffer.VertexRecord* last, VectorBuffer.VertexRecord* destination)
	{
		InsertVertexRange(first, last, destination, (RecordSpan*)list);
	}

	/// <summary>
	/// Same body as MoveRecordListTagged, with the same lack of a self-move check.
	/// </summary>
	internal static unsafe void MoveRecordListTaggedB(RecordList* target, RecordList* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	/// <summary>
	/// Chooses an allocator by byte size; span is not read. Sizes below 4096 use AllocateRaw: for
	/// example, 100 records make 2400 bytes. A count of zero returns null without allocating. Sizes
	/// of 4096 and up, such as 200 records making 4800 bytes, use AllocateAligned. A count over
	/// 178956970 would wrap count times 24, so size is forced to uint.MaxValue and passed to
	/// AllocateAligned rather than a small wrapped value.
	/// </summary>
	internal static unsafe VectorBuffer.VertexRecord* AllocateRecords(RecordSpan* span, uint count)
	{
		uint size = count * 24u;
		if (178956970u < count)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096u)
		{
			void* small = size != 0u ? AllocateRaw(size) : null;
			return (VectorBuffer.VertexRecord*)small;
		}
		void* large = AllocateAligned(size);
		return (VectorBuffer.VertexRecord*)large;
	}

	internal static unsafe BufferHandle* CursorAsBuffer(RecordCursor3* cursor)
	{
		return (BufferHandle*)cursor;
	}

	internal static unsafe BufferHandle* CursorAsBufferB(RecordCursor3* cursor)
	{
		return (BufferHandle*)cursor;
	}

	internal static unsafe RecordSpan* CursorAsSpanB(RecordCursor3* cursor)
	{
		return (RecordSpan*)cursor;
	}

	internal static unsafe void NoOpTableCopy(RecordTable* target, RecordTable* source)
	{
	}

	/// <summary>
	/// The allocator argument is unused; the call is the same as in InsertRangeSpan.
	/// </summary>
	internal static unsafe void InsertRangeSpanTagged(RecordList* list, VectorBuffer.VertexRecord* first, VectorBuffer.VertexRecord* last, VectorBuffer.VertexRecord* destination, Allocator allocator)
	{
		InsertVertexRange(first, last, destination, (RecordSpan*)list);
	}

	internal static unsafe VectorBuffer.VertexRecord* IdentityVertex(VectorBuffer.VertexRecord* vertex)
	{
		return vertex;
	}

	internal static unsafe VectorBuffer.VertexRecord* IdentityVertexB(VectorBuffer.VertexRecord* vertex)
	{
		return vertex;
	}

	internal static unsafe RecordList* IdentityRecordList(RecordList* list)
	{
		return list;
	}

	internal static unsafe RecordList* IdentityRecordListB(RecordList* list)
	{
		return list;
	}

	internal static unsafe void NoOpSpanCopy(RecordSpan* target, RecordSpan* source)
	{
	}

	/// <summary>
	/// Zeroes the cursor's three words; tag is not read.
	/// </summary>
	internal static unsafe RecordCursor3* ZeroInitCursor(RecordCursor3* cursor, InitTag tag)
	{
		*(int*)cursor = 0;
		*(int*)((byte*)cursor + 4) = 0;
		*(int*)((byte*)cursor + 8) = 0;
		return cursor;
	}

	internal static unsafe void NoOpVertexSpan(VectorBuffer.VertexRecord* first, VectorBuffer.VertexRecord* last, RecordSpan* span)
	{
	}

	/// <summary>
	/// Builds default-valued AllocatorStateA and AllocatorStateB values and passes them, with the
	/// range, destination and span, to CopyVertexRangeFull. It returns whatever pointer that
	/// routine returns.
	/// </summary>
	internal static unsafe VectorBuffer.VertexRecord* InsertVertexRange(VectorBuffer.VertexRecord* first, VectorBuffer.VertexRecord* last, VectorBuffer.VertexRecord* destination, RecordSpan* span)
	{
		AllocatorStateA state = default(AllocatorStateA);
		AllocatorStateB tag = default(AllocatorStateB);
		return CopyVertexRangeFull(first, last, destination, span, tag, state);
	}

	/// <summary>
	/// Both arguments are slots holding addresses. The method reads the address in each slot and
	/// divides the gap by 24; for example, stored addresses 1000 and 1072 give 3. Integer division
	/// truncates any gap that is not a multiple of 24.
	/// </summary>
	internal static unsafe int RangeLength(VectorBuffer.VertexRecord** first, VectorBuffer.VertexRecord** last)
	{
		return (*(int*)last - *(int*)first) / 24;
	}

	/// <summary>
	/// Zeroes the handle's three words.
	/// </summary>
	internal static unsafe BufferHandle* ResetBufferHandle(BufferHandle* handle)
	{
		*(int*)handle = 0;
		*(int*)((byte*)handle + 4) = 0;
		*(int*)((byte*)handle + 8) = 0;
		return handle;
	}

	/// <summary>
	/// Growth policy: the new capacity is the old capacity plus half of it, but never less than
	/// requested. With capacity 10, half is 5 and grown is 15, so a request of 12 gets 15 and a
	/// request of 20 gets 20. If adding half would pass 178956970, requested is returned unchanged,
	/// which keeps grown from exceeding the cap.
	/// </summary>
	internal static unsafe uint GrowthCapacity(RecordList* list, uint requested)
	{
		uint capacity = (uint)((*(int*)((byte*)list + 8) - *(int*)list) / 24);
		uint half = capacity >> 1;
		if (capacity > 178956970u - half)
		{
			return requested;
		}
		uint grown = half + capacity;
		return grown >= requested ? grown : requested;
	}

	internal static unsafe VectorBuffer.VertexRecord* InsertRangeSpanB(RecordList* list, VectorBuffer.VertexRecord* first, VectorBuffer.VertexRecord* last, VectorBuffer.VertexRecord* destination)
	{
		return InsertVertexRange(first, last, destination, (RecordSpan*)list);
	}

	internal static unsafe RecordSpan* IdentitySpan(RecordSpan* span)
	{
		return span;
	}

	internal static unsafe void NoOpSpanCopyTagged(RecordSpan* target, RecordSpan* source, Allocator allocator)
	{
	}

	internal static unsafe void NoOpVertexSpanTagged(VectorBuffer.VertexRecord* first, VectorBuffer.VertexRecord* last, RecordSpan* span, Allocator allocator)
	{
	}

	internal static unsafe VectorBuffer.VertexRecord* IdentityVertexC(VectorBuffer.VertexRecord* vertex)
	{
		return vertex;
	}

	/// <summary>
	/// Same computation as RangeLength; tag is not read.
	/// </summary>
	internal static unsafe int RangeLengthTagged(VectorBuffer.VertexRecord** first, VectorBuffer.VertexRecord** last, CountTag tag)
	{
		return (*(int*)last - *(int*)first) / 24;
	}

	internal static unsafe VectorBuffer.VertexRecord* OffsetVertex(VectorBuffer.VertexRecord* vertex, int offset)
	{
		return vertex;
	}

	/// <summary>
	/// Returns context unchanged; the range slots are not read.
	/// </summary>
	internal static unsafe AllocatorTag* ContextIdentity(AllocatorTag* context, VectorBuffer.VertexRecord** first, VectorBuffer.VertexRecord** last)
	{
		return context;
	}

	/// <summary>
	/// Stores the vertex address into the slot as a 32-bit value.
	/// </summary>
	internal static unsafe void AssignVertexPointer(VectorBuffer.VertexRecord** slot, VectorBuffer.VertexRecord* vertex)
	{
		*(int*)slot = (int)vertex;
	}

	/// <summary>
	/// Copies the word at offset 4 into offset 0 and returns it. Because InitRangeCursor writes
	/// first into both words, this resets the cursor's current position to first.
	/// </summary>
	internal static unsafe VectorBuffer.VertexRecord* RangeCursorAdvance(RangeCursor* cursor)
	{
		int current = *(int*)((byte*)cursor + 4);
		*(int*)cursor = current;
		return (VectorBuffer.VertexRecord*)current;
	}

	internal static unsafe void NoOpRangeCursor(RangeCursor* cursor)
	{
	}

	/// <summary>
	/// Writes first into both offset 0 and offset 4, and the span address into offset 8.
	/// </summary>
	internal static unsafe RangeCursor* InitRangeCursor(RangeCursor* cursor, VectorBuffer.VertexRecord* first, RecordSpan* span)
	{
		*(int*)cursor = (int)first;
		*(int*)((byte*)cursor + 4) = (int)first;
		*(int*)((byte*)cursor + 8) = (int)span;
		return cursor;
	}

	internal static unsafe VectorBuffer.VertexRecord* IdentityVertexD(VectorBuffer.VertexRecord* vertex)
	{
		return vertex;
	}

	internal static unsafe RecordSpan* IdentitySpanB(RecordSpan* span)
	{
		return span;
	}

	internal static unsafe VectorBuffer.VertexRecord* IdentityVertexE(VectorBuffer.VertexRecord* vertex)
	{
		return vertex;
	}

	/// <summary>
	/// Same address calculation as RecordAt, begin plus index times 24, also unchecked.
	/// </summary>
	internal static unsafe VectorBuffer.VertexRecord* RecordAddress(RecordList* list, uint index)
	{
		return (VectorBuffer.VertexRecord*)((int)(index * 24u) + *(int*)list);
	}

	/// <summary>
	/// Zeroes the two ints at 0 and 4.
	/// </summary>
	internal static unsafe PairValue* ResetPairValue(PairValue* pair)
	{
		*(int*)pair = 0;
		*(int*)((byte*)pair + 4) = 0;
		return pair;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullC(NativeHandle* handle, NullCheckHandle* value)
	{
		return value != null;
	}

	/// <summary>
	/// Fills the 20-byte block with -1 at offsets 0 and 8, zero at 4 and 12, and the float 2.1 at
	/// 16.
	/// </summary>
	internal static unsafe SettingsBlockA* ResetSettingsA(SettingsBlockA* settings)
	{
		*(int*)settings = -1;
		*(int*)((byte*)settings + 4) = 0;
		*(int*)((byte*)settings + 8) = -1;
		*(int*)((byte*)settings + 12) = 0;
		*(float*)((byte*)settings + 16) = 2.1f;
		return settings;
	}

	/// <summary>
	/// Same shape as ResetSettingsA, except that offset 8 is zero instead of -1.
	/// </summary>
	internal static unsafe SettingsBlockB* ResetSettingsB(SettingsBlockB* settings)
	{
		*(int*)settings = -1;
		*(int*)((byte*)settings + 4) = 0;
		*(int*)((byte*)settings + 8) = 0;
		*(int*)((byte*)settings + 12) = 0;
		*(float*)((byte*)settings + 16) = 2.1f;
		return settings;
	}

	/// <summary>
	/// Here the float 2.1 moves to offset 12 and the second -1 to offset 16. The three settings
	/// layouts differ, so each needs its own reset.
	/// </summary>
	internal static unsafe SettingsBlockC* ResetSettingsC(SettingsBlockC* settings)
	{
		*(int*)settings = -1;
		*(int*)((byte*)settings + 4) = 0;
		*(int*)((byte*)settings + 8) = 0;
		*(float*)((byte*)settings + 12) = 2.1f;
		*(int*)((byte*)settings + 16) = -1;
		return settings;
	}

	/// <summary>
	/// Only the first int is zeroed.
	/// </summary>
	internal static unsafe FlagBlock* ResetFlagBlock(FlagBlock* block)
	{
		*(int*)block = 0;
		return block;
	}

	/// <summary>
	/// Null test for a NullCheckTypeT pointer; handle is ignored, as in every IsNonNull variant
	/// here.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullD(NativeHandle* handle, NullCheckTypeT* value)
	{
		return value != null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullE(NativeHandle* handle, NullCheckTypeU* value)
	{
		return value != null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullF(NativeHandle* handle, NullCheckTypeV* value)
	{
		return value != null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullG(NativeHandle* handle, NullCheckTypeW* value)
	{
		return value != null;
	}

	/// <summary>
	/// Writes int 0 at offset 0, int 1 at offset 4 and a zero byte at offset 8. Unlike most resets
	/// in this class, the word at 4 starts at 1.
	/// </summary>
	internal static unsafe ToggleBlock* ResetToggleBlock(ToggleBlock* block)
	{
		*(int*)block = 0;
		*(int*)((byte*)block + 4) = 1;
		*(sbyte*)((byte*)block + 8) = 0;
		return block;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullH(NativeHandle* handle, NullCheckTypeZ* value)
	{
		return value != null;
	}

	/// <summary>
	/// Zeroes six floats across 24 bytes, the same stride ListBlockD uses for Record242 elements.
	/// The writes go in pairs with the higher offset first, which does not change the result.
	/// </summary>
	internal static unsafe Record242* ResetVector2Pair(Record242* record)
	{
		*(float*)((byte*)record + 4) = 0f;
		*(float*)record = 0f;
		*(float*)((byte*)record + 12) = 0f;
		*(float*)((byte*)record + 8) = 0f;
		*(float*)((byte*)record + 20) = 0f;
		*(float*)((byte*)record + 16) = 0f;
		return record;
	}

	internal static unsafe void DestroyTextureSlot(Node12* node)
	{
		// A Node12 is torn down as a Node12Slot, the same routine ClearListBlockE applies to each
		// 12-byte element.
		DestroyNode12Slot((Node12Slot*)node);
	}

	internal static unsafe ComponentA* ResetComponentA(ComponentA* component)
	{
		// ComponentA, B and D reset through ComponentBase, while ComponentC uses ComponentBaseB.
		// The same split holds for their copy and destroy helpers further down.
		ResetComponentBase((ComponentBase*)component);
		return component;
	}

	internal static unsafe ComponentB* ResetComponentB(ComponentB* component)
	{
		ResetComponentBase((ComponentBase*)component);
		return component;
	}

	internal static unsafe ComponentC* ResetComponentC(ComponentC* component)
	{
		ResetComponentBaseB((ComponentBaseB*)component);
		return component;
	}

	internal static unsafe ComponentD* ResetComponentD(ComponentD* component)
	{
		ResetComponentBase((ComponentBase*)component);
		return component;
	}

	internal static unsafe HandleL* IdentityHandleL(HandleL* handle)
	{
		return handle;
	}

	internal static unsafe HandleK* IdentityHandleK(HandleK* handle)
	{
		return handle;
	}

	internal static unsafe HandleI* IdentityHandleI(HandleI* handle)
	{
		return handle;
	}

	/// <summary>
	/// FrameItem layout: a CharBuffer2 in bytes 0-23 copied by CopyCharBuffer, three floats at 24,
	/// 28 and 32, and two ints at 36 and 40, for 44 bytes in all. That size is why the paired
	/// FrameItems below place the second one at offset 44.
	/// </summary>
	internal static unsafe FrameItem* CopyTransformPart(FrameItem* target, FrameItem* source)
	{
		CopyCharBuffer((CharBuffer2*)target, (CharBuffer2*)source);
		*(float*)((byte*)target + 24) = *(float*)((byte*)source + 24);
		*(float*)((byte*)target + 28) = *(float*)((byte*)source + 28);
		*(float*)((byte*)target + 32) = *(float*)((byte*)source + 32);
		*(int*)((byte*)target + 36) = *(int*)((byte*)source + 36);
		*(int*)((byte*)target + 40) = *(int*)((byte*)source + 40);
		return target;
	}

	internal static unsafe PairItem* CopyTransformAttachment(PairItem* target, PairItem* source)
	{
		CopyCharBuffer((CharBuffer2*)target, (CharBuffer2*)source);
		*(int*)((byte*)target + 24) = *(int*)((byte*)source + 24);
		// After the CharBuffer2 and the int at 24, the tail at 28 is passed to MoveIntBuffer
		// instead of a copy routine.
		MoveIntBuffer((ChannelTail*)((byte*)target + 28), (ChannelTail*)((byte*)source + 28));
		return target;
	}

	/// <summary>
	/// RecordItem layout: a CharBuffer2, three floats at 24-32, and two 12-byte Int2Vectors at 36
	/// and 48, ending at byte 60. That is the stride ClearListBlockA walks.
	/// </summary>
	internal static unsafe RecordItem* CopyTransformBlock(RecordItem* target, RecordItem* source)
	{
		CopyCharBuffer((CharBuffer2*)target, (CharBuffer2*)source);
		*(float*)((byte*)target + 24) = *(float*)((byte*)source + 24);
		*(float*)((byte*)target + 28) = *(float*)((byte*)source + 28);
		*(float*)((byte*)target + 32) = *(float*)((byte*)source + 32);
		CopyInt2Vector((Int2Vector*)((byte*)target + 36), (Int2Vector*)((byte*)source + 36));
		CopyInt2Vector((Int2Vector*)((byte*)target + 48), (Int2Vector*)((byte*)source + 48));
		return target;
	}

	internal static unsafe MeshPart* ResetMeshPart(MeshPart* part)
	{
		// Only the CharBuffer2 at the front is initialised; the floats at 24 and 28 are not
		// written.
		InitializeCharBuffer((CharBuffer2*)part);
		return part;
	}

	/// <summary>
	/// MeshPart is a CharBuffer2 plus floats at 24 and 28, 32 bytes in all. This matches the
	/// ListBlockB stride used by ListBlockBAt and the shift by 5 in ListBlockBCount.
	/// </summary>
	internal static unsafe MeshPart* CopyMeshPart(MeshPart* target, MeshPart* source)
	{
		CopyCharBuffer((CharBuffer2*)target, (CharBuffer2*)source);
		*(float*)((byte*)target + 24) = *(float*)((byte*)source + 24);
		*(float*)((byte*)target + 28) = *(float*)((byte*)source + 28);
		return target;
	}

	internal static unsafe Node12* CopyTextureSlot(Node12* target, Node12* source)
	{
		CopyNode12Slot((Node12Slot*)target, (Node12Slot*)source);
		return target;
	}

	/// <summary>
	/// MaterialPart is a CharBuffer2 followed by a 12-byte ChannelTail at 24, 36 bytes in all,
	/// matching the ListBlockC stride.
	/// </summary>
	internal static unsafe MaterialPart* CopyMaterialPart(MaterialPart* target, MaterialPart* source)
	{
		CopyCharBuffer((CharBuffer2*)target, (CharBuffer2*)source);
		MoveIntBuffer((ChannelTail*)((byte*)target + 24), (ChannelTail*)((byte*)source + 24));
		return target;
	}

	/// <summary>
	/// Two 44-byte FrameItems back to back, at offsets 0 and 44.
	/// </summary>
	internal static unsafe TransformPair* CopyTransformPair(TransformPair* target, TransformPair* source)
	{
		CopyTransformPart((FrameItem*)target, (FrameItem*)source);
		CopyTransformPart((FrameItem*)((byte*)target + 44), (FrameItem*)((byte*)source + 44));
		return target;
	}

	/// <summary>
	/// ComponentBase fills bytes 0-299. After it come a SubDataB at 300, an int at 312, and a
	/// ListBlockE at 316 that is moved, so source's list is zeroed.
	/// </summary>
	internal static unsafe RenderState* CopyRenderState(RenderState* target, RenderState* source)
	{
		CopyComponentBase((ComponentBase*)target, (ComponentBase*)source);
		CopySubDataB((SubDataB*)((byte*)target + 300), (SubDataB*)((byte*)source + 300));
		*(int*)((byte*)target + 312) = *(int*)((byte*)source + 312);
		MoveListBlockE((ListBlockE*)((byte*)target + 316), (ListBlockE*)((byte*)source + 316));
		return target;
	}

	/// <summary>
	/// Layout: two FrameItems at 0 and 44, then two 88-byte ComponentBaseB blocks at 88 and 176.
	/// From 264 onward comes the same sequence ParticleState has from offset 0, with every offset
	/// shifted by 264. The four ListBlock members are taken over by the MoveListBlock helpers,
	/// which zero them in source when the pointers differ.
	/// </summary>
	internal static unsafe RenderStateFull* CopyRenderStateFull(RenderStateFull* target, RenderStateFull* source)
	{
		CopyTransformPart((FrameItem*)target, (FrameItem*)source);
		CopyTransformPart((FrameItem*)((byte*)target + 44), (FrameItem*)((byte*)source + 44));
		CopyComponentBaseB((ComponentBaseB*)((byte*)target + 88), (ComponentBaseB*)((byte*)source + 88));
		CopyComponentBaseB((ComponentBaseB*)((byte*)target + 176), (ComponentBaseB*)((byte*)source + 176));
		CopyNode12Slot((Node12Slot*)((byte*)target + 264), (Node12Slot*)((byte*)source + 264));
		MoveListBlockD((ListBlockD*)((byte*)target + 276), (ListBlockD*)((byte*)source + 276));
		MoveListBlockC((ListBlockC*)((byte*)target + 288), (ListBlockC*)((byte*)source + 288));
		*(float*)((byte*)target + 300) = *(float*)((byte*)source + 300);
		MoveListBlockB((ListBlockB*)((byte*)target + 304), (ListBlockB*)((byte*)source + 304));
		MoveListBlockE((ListBlockE*)((byte*)target + 316), (ListBlockE*)((byte*)source + 316));
		*(float*)((byte*)target + 328) = *(float*)((byte*)source + 328);
		*(float*)((byte*)target + 332) = *(float*)((byte*)source + 332);
		*(float*)((byte*)target + 336) = *(float*)((byte*)source + 336);
		*(float*)((byte*)target + 340) = *(float*)((byte*)source + 340);
		return target;
	}

	internal static unsafe void DestroyComponentA(ComponentA* component)
	{
		DestroyComponentBase((ComponentBase*)component);
	}

	internal static unsafe ComponentA* CopyComponentA(ComponentA* target, ComponentA* source)
	{
		CopyComponentBase((ComponentBase*)target, (ComponentBase*)source);
		return target;
	}

	/// <summary>
	/// Copies the same members CopyRenderStateFull copies in its first 264 bytes, stopping before
	/// the Node12Slot.
	/// </summary>
	internal static unsafe RenderSubState* CopyRenderSubState(RenderSubState* target, RenderSubState* source)
	{
		CopyTransformPart((FrameItem*)target, (FrameItem*)source);
		CopyTransformPart((FrameItem*)((byte*)target + 44), (FrameItem*)((byte*)source + 44));
		CopyComponentBaseB((ComponentBaseB*)((byte*)target + 88), (ComponentBaseB*)((byte*)source + 88));
		CopyComponentBaseB((ComponentBaseB*)((byte*)target + 176), (ComponentBaseB*)((byte*)source + 176));
		return target;
	}

	internal static unsafe PhysicsState* CopyPhysicsState(PhysicsState* target, PhysicsState* source)
	{
		CopyComponentBase((ComponentBase*)target, (ComponentBase*)source);
		// After the 300-byte ComponentBase, the pair list at offset 300 goes through CopyPairList.
		CopyPairList((PairList*)((byte*)target + 300), (PairList*)((byte*)source + 300));
		return target;
	}

	internal static unsafe void DestroyListHolderA(ListHolderA* holder)
	{
		DestroyListBlockA((ListBlockA*)holder);
	}

	internal static unsafe ListHolderA* CopyListHolderA(ListHolderA* target, ListHolderA* source)
	{
		CopyListBlockA((ListBlockA*)target, (ListBlockA*)source);
		return target;
	}

	internal static unsafe void DestroyComponentB(ComponentB* component)
	{
		DestroyComponentBase((ComponentBase*)component);
	}

	internal static unsafe ComponentB* CopyComponentB(ComponentB* target, ComponentB* source)
	{
		CopyComponentBase((ComponentBase*)target, (ComponentBase*)source);
		return target;
	}

	internal static unsafe void DestroyComponentC(ComponentC* component)
	{
		DestroyComponentBaseB((ComponentBaseB*)component);
	}

	internal static unsafe ComponentC* CopyComponentC(ComponentC* target, ComponentC* source)
	{
		CopyComponentBaseB((ComponentBaseB*)target, (ComponentBaseB*)source);
		return target;
	}

	internal static unsafe void DestroyComponentD(ComponentD* component)
	{
		DestroyComponentBase((ComponentBase*)component);
	}

	internal static unsafe ComponentD* CopyComponentD(ComponentD* target, ComponentD* source)
	{
		CopyComponentBase((ComponentBase*)target, (ComponentBase*)source);
		return target;
	}

	internal static unsafe ColliderState* CopyColliderState(ColliderState* target, ColliderState* source)
	{
		// Two 88-byte ComponentBaseB blocks at 0 and 88, followed by a ListBlockA at 176.
		CopyComponentBaseB((ComponentBaseB*)target, (ComponentBaseB*)source);
		CopyComponentBaseB((ComponentBaseB*)((byte*)target + 88), (ComponentBaseB*)((byte*)source + 88));
		CopyListBlockA((ListBlockA*)((byte*)target + 176), (ListBlockA*)((byte*)source + 176));
		return target;
	}

	internal static unsafe EmitterState* CopyEmitterState(EmitterState* target, EmitterState* source)
	{
		// Same prefix as CopyRenderState up to offset 316, plus a ListBlockD at 328 that is also
		// moved out of source.
		CopyComponentBase((ComponentBase*)target, (ComponentBase*)source);
		CopySubDataB((SubDataB*)((byte*)target + 300), (SubDataB*)((byte*)source + 300));
		*(int*)((byte*)target + 312) = *(int*)((byte*)source + 312);
		MoveListBlockE((ListBlockE*)((byte*)target + 316), (ListBlockE*)((byte*)source + 316));
		MoveListBlockD((ListBlockD*)((byte*)target + 328), (ListBlockD*)((byte*)source + 328));
		return target;
	}

	internal static unsafe ParticleState* CopyParticleState(ParticleState* target, ParticleState* source)
	{
		// The Node12Slot and the floats are copied, but the four ListBlock members are moved, so
		// when target and source differ, source's lists end up zeroed.
		CopyNode12Slot((Node12Slot*)target, (Node12Slot*)source);
		MoveListBlockD((ListBlockD*)((byte*)target + 12), (ListBlockD*)((byte*)source + 12));
		MoveListBlockC((ListBlockC*)((byte*)target + 24), (ListBlockC*)((byte*)source + 24));
		*(float*)((byte*)target + 36) = *(float*)((byte*)source + 36);
		MoveListBlockB((ListBlockB*)((byte*)target + 40), (ListBlockB*)((byte*)source + 40));
		MoveListBlockE((ListBlockE*)((byte*)target + 52), (ListBlockE*)((byte*)source + 52));
		*(float*)((byte*)target + 64) = *(float*)((byte*)source + 64);
		*(float*)((byte*)target + 68) = *(float*)((byte*)source + 68);
		*(float*)((byte*)target + 72) = *(float*)((byte*)source + 72);
		*(float*)((byte*)target + 76) = *(float*)((byte*)source + 76);
		return target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullI(NativeHandle* handle, HandleL* value)
	{
		return value != null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullJ(NativeHandle* handle, HandleK* value)
	{
		return value != null;
	}

	internal static unsafe AnimationState* CopyAnimationState(AnimationState* target, AnimationState* source)
	{
		// Plain ints and a SubDataB are interleaved after the 300-byte ComponentBase: an int at
		// 300, the SubDataB at 304 and an int at 316.
		CopyComponentBase((ComponentBase*)target, (ComponentBase*)source);
		*(int*)((byte*)target + 300) = *(int*)((byte*)source + 300);
		CopySubDataB((SubDataB*)((byte*)target + 304), (SubDataB*)((byte*)source + 304));
		*(int*)((byte*)target + 316) = *(int*)((byte*)source + 316);
		return target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullK(NativeHandle* handle, HandleI* value)
	{
		return value != null;
	}

	/// <summary>
	/// Walks from begin to end in 60-byte RecordItem steps and calls DestroyRecordItem on each with
	/// a zero second argument. It then sets end back to begin, keeping the capacity word and the
	/// allocation for reuse. An empty list skips the loop.
	/// </summary>
	internal static unsafe void ClearListBlockA(ListBlockA* block)
	{
		RecordItem* end = (RecordItem*)*(int*)((byte*)block + 4);
		for (RecordItem* item = (RecordItem*)*(int*)block; item != end; item = (RecordItem*)((byte*)item + 60))
		{
			DestroyRecordItem(item, 0u);
		}
		*(int*)((byte*)block + 4) = *(int*)block;
	}

	internal static unsafe MeshPart* ListBlockBAt(ListBlockB* block, uint index)
	{
		// Unchecked address: begin plus index times 32.
		return (MeshPart*)((int)(index * 32u) + *(int*)block);
	}

	internal static unsafe MeshPart* ListBlockBAtB(ListBlockB* block, uint index)
	{
		return (MeshPart*)((int)(index * 32u) + *(int*)block);
	}

	internal static unsafe uint ListBlockBCount(ListBlockB* block)
	{
		// (end - begin) >> 5 divides by the 32-byte MeshPart size; for example, a 96-byte gap
		// gives 3.
		return (uint)((*(int*)((byte*)block + 4) - *(int*)block) >> 5);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListBlockBIsEmpty(ListBlockB* block)
	{
		// Reports empty when begin equals end, which includes the all-zero reset state.
		return *(int*)block == *(int*)((byte*)block + 4);
	}

	internal static unsafe MeshPart* ListCursorBInsert(ListCursorB* cursor, MeshPart* position, uint count)
	{
		// The cursor's first word is the ListBlockB address stored by AssignListCursorB. That
		// block is passed to FillMeshParts with the position and count, and the result of
		// FillMeshParts is returned.
		ListBlockB* block = (ListBlockB*)*(int*)cursor;
		return FillMeshParts(position, count, (ArrayKeyA*)block);
	}

	internal static unsafe ListCursorB* AssignListCursorB(ListCursorB* cursor, ListBlockB* block)
	{
		*(int*)cursor = (int)block;
		return cursor;
	}

	internal static unsafe void DestroyListBlockB(ListBlockB* block)
	{
		FreeListBlockB(block);
	}

	internal static unsafe ListBlockB* MoveListBlockB(ListBlockB* target, ListBlockB* source)
	{
		// Same guarded move as MoveRecordList: the target's block is freed only when the pointers
		// differ, then the three words are taken over and the source is zeroed.
		if (target != source)
		{
			FreeListBlockB(target);
			*(int*)target = *(int*)source;
			*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
			*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
			*(int*)source = 0;
			*(int*)((byte*)source + 4) = 0;
			*(int*)((byte*)source + 8) = 0;
		}
		return target;
	}

	internal static unsafe ListBlockB* ResetListBlockB(ListBlockB* block)
	{
		*(int*)block = 0;
		*(int*)((byte*)block + 4) = 0;
		*(int*)((byte*)block + 8) = 0;
		return block;
	}

	internal static unsafe MaterialPart* ListBlockCAt(ListBlockC* block, uint index)
	{
		// Unchecked address with the 36-byte MaterialPart stride.
		return (MaterialPart*)((int)(index * 36u) + *(int*)block);
	}

	internal static unsafe MaterialPart* ListBlockCAtB(ListBlockC* block, uint index)
	{
		return (MaterialPart*)((int)(index * 36u) + *(int*)block);
	}

	internal static unsafe uint ListBlockCCount(ListBlockC* block)
	{
		// For example, a 108-byte gap divided by 36 gives 3 parts.
		return (uint)((*(int*)((byte*)block + 4) - *(int*)block) / 36);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListBlockCIsEmpty(ListBlockC* block)
	{
		return *(int*)block == *(int*)((byte*)block + 4);
	}

	internal static unsafe void ClearListBlockC(ListBlockC* block)
	{
		// Passes the live range begin..end to DestroyMaterialParts, with the block as the third
		// argument, then pulls end back to begin while keeping capacity.
		DestroyMaterialParts((MaterialPart*)*(int*)block, (MaterialPart*)*(int*)((byte*)block + 4), (ArrayKeyB*)block);
		*(int*)((byte*)block + 4) = *(int*)block;
	}

	internal static unsafe ListCursorC* AssignListCursorC(ListCursorC* cursor, ListBlockC* block)
	{
		*(int*)cursor = (int)block;
		return cursor;
	}

	internal static unsafe void DestroyListBlockC(ListBlockC* block)
	{
		FreeListBlockC(block);
	}

	internal static unsafe ListBlockC* MoveListBlockC(ListBlockC* target, ListBlockC* source)
	{
		// Same guarded move as MoveListBlockB.
		if (target != source)
		{
			FreeListBlockC(target);
			*(int*)target = *(int*)source;
			*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
			*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
			*(int*)source = 0;
			*(int*)((byte*)source + 4) = 0;
			*(int*)((byte*)source + 8) = 0;
		}
		return target;
	}

	internal static unsafe ListBlockC* ResetListBlockC(ListBlockC* block)
	{
		*(int*)block = 0;
		*(int*)((byte*)block + 4) = 0;
		*(int*)((byte*)block + 8) = 0;
		return block;
	}

	internal static unsafe Record242* ListBlockDAt(ListBlockD* block, uint index)
	{
		// Record242 elements are 24 bytes apart; no bounds check.
		return (Record242*)((int)(index * 24u) + *(int*)block);
	}

	internal static unsafe Record242* ListBlockDAtB(ListBlockD* block, uint index)
	{
		return (Record242*)((int)(index * 24u) + *(int*)block);
	}

	internal static unsafe uint ListBlockDCount(ListBlockD* block)
	{
		return (uint)((*(int*)((byte*)block + 4) - *(int*)block) / 24);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListBlockDIsEmpty(ListBlockD* block)
	{
		return *(int*)block == *(int*)((byte*)block + 4);
	}

	/// <summary>
	/// No per-element routine runs before end is reset to begin, unlike ClearListBlockA, C and E.
	/// </summary>
	internal static unsafe void ClearListBlockD(ListBlockD* block)
	{
		*(int*)((byte*)block + 4) = *(int*)block;
	}

	internal static unsafe ListCursorD* AssignListCursorD(ListCursorD* cursor, ListBlockD* block)
	{
		*(int*)cursor = (int)block;
		return cursor;
	}

	internal static unsafe void DestroyListBlockD(ListBlockD* block)
	{
		FreeListBlockD(block);
	}

	internal static unsafe ListBlockD* MoveListBlockD(ListBlockD* target, ListBlockD* source)
	{
		// Same guarded move as MoveListBlockB.
		if (target != source)
		{
			FreeListBlockD(target);
			*(int*)target = *(int*)source;
			*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
			*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
			*(int*)source = 0;
			*(int*)((byte*)source + 4) = 0;
			*(int*)((byte*)source + 8) = 0;
		}
		return target;
	}

	internal static unsafe ListBlockD* ResetListBlockD(ListBlockD* block)
	{
		*(int*)block = 0;
		*(int*)((byte*)block + 4) = 0;
		*(int*)((byte*)block + 8) = 0;
		return block;
	}

	/// <summary>
	/// This is the only checked accessor here. Count is (end - begin) / 12, and ThrowOutOfRange is
	/// called when index is not below count. For example, with 3 nodes, index 3 triggers it, while
	/// index 2 yields begin plus 24. ListBlockEAtB does the same arithmetic without the check.
	/// </summary>
	internal static unsafe Node12* ListBlockEAt(ListBlockE* block, uint index)
	{
		int begin = *(int*)block;
		uint count = (uint)((*(int*)((byte*)block + 4) - begin) / 12);
		if (count <= index)
		{
			ThrowOutOfRange();
		}
		return (Node12*)((int)(index * 12u) + begin);
	}

	internal static unsafe Node12* ListBlockEAtB(ListBlockE* block, uint index)
	{
		return (Node12*)((int)(index * 12u) + *(int*)block);
	}

	internal static unsafe uint ListBlockECount(ListBlockE* block)
	{
		// For example, a 36-byte gap divided by the 12-byte node size gives 3.
		return (uint)((*(int*)((byte*)block + 4) - *(int*)block) / 12);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListBlockEIsEmpty(ListBlockE* block)
	{
		return *(int*)block == *(int*)((byte*)block + 4);
	}

	internal static unsafe void ClearListBlockE(ListBlockE* block)
	{
		// Destroys each 12-byte node as a Node12Slot from begin to end, then sets end back to
		// begin, keeping the allocation.
		Node12* end = (Node12*)*(int*)((byte*)block + 4);
		for (Node12* node = (Node12*)*(int*)block; node != end; node = (Node12*)((byte*)node + 12))
		{
			DestroyNode12Slot((Node12Slot*)node);
		}
		*(int*)((byte*)block + 4) = *(int*)block;
	}

	internal static unsafe Node12* ListCursorEInsert(ListCursorE* cursor, Node12* position, uint count)
	{
		// Same pattern as ListCursorBInsert: the block address comes from the cursor's first word
		// and goes to FillNode12s with the position and count.
		ListBlockE* block = (ListBlockE*)*(int*)cursor;
		return FillNode12s(position, count, (ArrayKeyC*)block);
	}

	internal static unsafe ListCursorE* AssignListCursorE(ListCursorE* cursor, ListBlockE* block)
	{
		*(int*)cursor = (int)block;
		return cursor;
	}

	internal static unsafe void DestroyListBlockE(ListBlockE* block)
	{
		// Releases the storage through FreeListBlockE, whereas ClearListBlockE only empties the
		// list.
		FreeListBlockE(block);
	}
}
