// Module1
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Copies a Holder18 from other into self and returns self so calls can be chained. The first
	/// 12 bytes are handed to MoveIntBuffer as a ChannelTail. The scalar fields at offsets 12 to 72
	/// are then copied one at a time. The single-byte fields at 36 and 56 are copied as sbyte, so
	/// bytes 37–39 and 57–59 are not written.
	/// </summary>
	internal static unsafe Holder18* CopyHolder18(Holder18* self, Holder18* other)
	{
		MoveIntBuffer((ChannelTail*)self, (ChannelTail*)other);
		*(float*)((byte*)self + 12u) = *(float*)((byte*)other + 12u);
		*(int*)((byte*)self + 16u) = *(int*)((byte*)other + 16u);
		*(int*)((byte*)self + 20u) = *(int*)((byte*)other + 20u);
		*(int*)((byte*)self + 24u) = *(int*)((byte*)other + 24u);
		*(int*)((byte*)self + 28u) = *(int*)((byte*)other + 28u);
		*(int*)((byte*)self + 32u) = *(int*)((byte*)other + 32u);
		*(sbyte*)((byte*)self + 36u) = *(sbyte*)((byte*)other + 36u);
		*(int*)((byte*)self + 40u) = *(int*)((byte*)other + 40u);
		*(int*)((byte*)self + 44u) = *(int*)((byte*)other + 44u);
		*(int*)((byte*)self + 48u) = *(int*)((byte*)other + 48u);
		*(int*)((byte*)self + 52u) = *(int*)((byte*)other + 52u);
		*(sbyte*)((byte*)self + 56u) = *(sbyte*)((byte*)other + 56u);
		*(int*)((byte*)self + 60u) = *(int*)((byte*)other + 60u);
		*(int*)((byte*)self + 64u) = *(int*)((byte*)other + 64u);
		*(int*)((byte*)self + 68u) = *(int*)((byte*)other + 68u);
		*(int*)((byte*)self + 72u) = *(int*)((byte*)other + 72u);
		return self;
	}

	/// <summary>
	/// Reports whether a NativeObject pointer is non-null. The handle argument is never read, so
	/// only value decides the result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNativeObject(NativeHandle* handle, NativeObject* value)
	{
		NativeObject* ptr = value;
		return (nint)ptr != 0;
	}

	/// <summary>
	/// Sets both 4-byte floats of an 8-byte FloatPair2 to zero and returns self. The 8-byte size is
	/// the stride that Size, Capacity and AllocateFloatPairs use for FloatList storage.
	/// </summary>
	internal static unsafe FloatPair2* InitFloatPair(FloatPair2* self)
	{
		*(float*)self = 0f;
		*(float*)((byte*)self + 4u) = 0f;
		return self;
	}

	/// <summary>
	/// Zeroes the three leading words. DestroyBufferHeader and CopyBufferHeader treat these bytes
	/// as a FrameBuffer, so this leaves it with null first, last and end pointers. The int at
	/// offset 12 is not touched here.
	/// </summary>
	internal static unsafe BufferHeader* InitBufferHeader(BufferHeader* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	/// <summary>
	/// ExtendedHeader starts with a ComponentBaseB layout. Initialising it is delegated entirely to
	/// InitComponentBaseB, in the same way DestroyExtendedHeader and CopyExtendedHeader delegate.
	/// </summary>
	internal static unsafe ExtendedHeader* InitExtendedHeader(ExtendedHeader* self)
	{
		InitComponentBaseB((ComponentBaseB*)self);
		return self;
	}

	/// <summary>
	/// Returns the pointer unchanged. The other Identity* helpers in this class do the same for
	/// their types.
	/// </summary>
	internal static unsafe NativeRef* IdentityNativeRef(NativeRef* self)
	{
		return self;
	}

	/// <summary>
	/// ExtendedRef starts with a ChannelHeader, so initialising it is delegated to
	/// InitChannelHeader. CopyExtendedRef likewise delegates to CopyChannelHeader.
	/// </summary>
	internal static unsafe ExtendedRef* InitExtendedRef(ExtendedRef* self)
	{
		InitChannelHeader((ChannelHeader*)self);
		return self;
	}

	internal static unsafe ValueRef* IdentityValueRef(ValueRef* self)
	{
		return self;
	}

	internal static unsafe StreamRef* IdentityStreamRef(StreamRef* self)
	{
		return self;
	}

	/// <summary>
	/// Zeroes three words, giving an empty three-pointer block. DestroyCountHeader2 later releases
	/// the same bytes as a ListBlockA.
	/// </summary>
	internal static unsafe CountHeader2* InitCountHeader2(CountHeader2* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	/// <summary>
	/// Only the FrameBuffer at offset 0 is tidied. The int at offset 12 is plain data and needs no
	/// release.
	/// </summary>
	internal static unsafe void DestroyBufferHeader(BufferHeader* self)
	{
		TidyFrameBuffer((FrameBuffer*)self);
	}

	/// <summary>
	/// Releases the block by treating the CountHeader2 as a ListBlockA, which matches the three
	/// zero words InitCountHeader2 writes.
	/// </summary>
	internal static unsafe void DestroyCountHeader2(CountHeader2* self)
	{
		ReleaseListBlockA((ListBlockA*)self);
	}

	internal static unsafe void DestroyExtendedHeader(ExtendedHeader* self)
	{
		DestroyComponentBaseB((ComponentBaseB*)self);
	}

	/// <summary>
	/// Empties the list by setting last (word 4) equal to first (word 0). End and the storage stay
	/// as they were, so capacity is kept and the next add can reuse it without reallocating. No
	/// element is destroyed, because FloatPair2 destruction (DestroyFloatPairs) has no body.
	/// </summary>
	internal static unsafe void ClearFloatList(FloatList* self)
	{
		*(int*)((byte*)self + 4u) = *(int*)self;
	}

	/// <summary>
	/// Appends a copy of item through EmplaceBackFloatPair, which decides whether the storage has
	/// to grow.
	/// </summary>
	internal static unsafe void AddFloatPair(FloatList* self, FloatPair2* item)
	{
		EmplaceBackFloatPair(self, item);
	}

	internal static unsafe void DestroyFloatList(FloatList* self)
	{
		TidyFloatList(self);
	}

	/// <summary>
	/// Writes all-zero first/last/end words, which is the empty state. Size and Capacity are 0 and
	/// HasSpareCapacity is false, so the first append always goes down the reallocation path.
	/// </summary>
	internal static unsafe FloatList* InitFloatList(FloatList* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	internal static unsafe void DestroyListBlockA(ListBlockA* self)
	{
		ReleaseListBlockA(self);
	}

	/// <summary>
	/// Produces an empty ListBlockA. Its elements are 60-byte RecordItems, as Capacity(ListBlockA)
	/// and DestroyListBlockRecords show.
	/// </summary>
	internal static unsafe ListBlockA* InitListBlockA(ListBlockA* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	/// <summary>
	/// Destroys every PairItem in [first, last) before resetting last to first. The list itself is
	/// passed as the NodeRange allocator. Reversing the two steps would lose the range and leave
	/// the items undestroyed. Capacity (word 8) is kept.
	/// </summary>
	internal static unsafe void ClearPairList(PairList* self)
	{
		DestroyPairItems((PairItem*)(*(int*)self), (PairItem*)(*(int*)((byte*)self + 4u)), (NodeRange*)self);
		*(int*)((byte*)self + 4u) = *(int*)self;
	}

	/// <summary>
	/// Appends a copy of item through EmplaceBackPairItem.
	/// </summary>
	internal static unsafe void AddPairItem(PairList* self, PairItem* item)
	{
		EmplaceBackPairItem(self, item);
	}

	/// <summary>
	/// Appends a 40-byte PairItem. If last equals end there is no spare slot, and
	/// EmplaceReallocatePairItem receives the insert position and the item. This covers the freshly
	/// initialised list, where both words are 0. Otherwise the item is copy-constructed at last,
	/// and last moves forward by 40. Example: first 0x1000, last 0x1028, end 0x1050 copies into
	/// 0x1028 and sets last to 0x1050, so the next append reallocates.
	/// </summary>
	internal static unsafe void EmplaceBackPairItem(PairList* self, PairItem* item)
	{
		uint end = (uint)(*(int*)((byte*)self + 4u));
		if (*(int*)((byte*)self + 8u) == (int)end)
		{
			EmplaceReallocatePairItem(self, (PairItem*)end, item);
			return;
		}
		CopyPairItem((PairItem*)end, item);
		*(int*)((byte*)self + 4u) = *(int*)((byte*)self + 4u) + 40;
	}

	/// <summary>
	/// Same as EmplaceBackPairItem but without the last == end test. The caller must already have
	/// checked HasSpareCapacity, or the copy is written at end, outside the storage.
	/// </summary>
	internal static unsafe void PushPairItemUnchecked(PairList* self, PairItem* item)
	{
		CopyPairItem((PairItem*)(*(int*)((byte*)self + 4u)), item);
		*(int*)((byte*)self + 4u) = *(int*)((byte*)self + 4u) + 40;
	}

	/// <summary>
	/// Release of the whole list, elements and storage, is delegated to TidyPairList.
	/// </summary>
	internal static unsafe void DestroyPairList(PairList* self)
	{
		TidyPairList(self);
	}

	/// <summary>
	/// Zeroes first, last and end, giving an empty PairList with no storage.
	/// </summary>
	internal static unsafe PairList* InitPairList(PairList* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	/// <summary>
	/// Appends a copy of item through EmplaceBackFrameItem.
	/// </summary>
	internal static unsafe void AddFrameItem(FrameBuffer* self, FrameItem* item)
	{
		EmplaceBackFrameItem(self, item);
	}

	/// <summary>
	/// FrameItem counterpart of EmplaceBackPairItem with a 44-byte stride. A full buffer (last ==
	/// end, including the all-zero empty one) is handed to EmplaceReallocateFrameItem. Otherwise
	/// the item is copied at last and last advances by 44.
	/// </summary>
	internal static unsafe void EmplaceBackFrameItem(FrameBuffer* self, FrameItem* item)
	{
		uint end = (uint)(*(int*)((byte*)self + 4u));
		if (*(int*)((byte*)self + 8u) == (int)end)
		{
			EmplaceReallocateFrameItem(self, (FrameItem*)end, item);
			return;
		}
		CopyFrameItem((FrameItem*)end, item);
		*(int*)((byte*)self + 4u) = *(int*)((byte*)self + 4u) + 44;
	}

	internal static unsafe void DestroyFrameBuffer(FrameBuffer* self)
	{
		TidyFrameBuffer(self);
	}

	/// <summary>
	/// Zeroes first, last and end. BufferHeader and ChannelHeader both embed a FrameBuffer in this
	/// same layout.
	/// </summary>
	internal static unsafe FrameBuffer* InitFrameBuffer(FrameBuffer* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	internal static unsafe void DestroyInt2Vector(Int2Vector* self)
	{
		TidyInt2Vector(self);
	}

	/// <summary>
	/// Stores a one-character string. The length at offset 16 becomes 1. The capacity at offset 20
	/// chooses the storage: 16 or more means the characters live behind the pointer in word 0, and
	/// less means they sit in the first 16 bytes of the struct itself. The character is written and
	/// then a zero terminator, which needs two bytes and fits in either case.
	/// </summary>
	internal static unsafe CharBuffer2* AssignChar(CharBuffer2* self, sbyte value)
	{
		*(int*)((byte*)self + 16u) = 1;
		var buffer = (sbyte*)self;
		if (16u <= *(uint*)((byte*)self + 20u))
		{
			buffer = (sbyte*)(*(uint*)self);
		}
		*buffer = value;
		buffer[1] = 0;
		return self;
	}

	/// <summary>
	/// The three-word containers share one layout: word 0 is first, word 4 is last (one past the
	/// final element) and word 8 is end of capacity. GetFirstRef, GetLastRef and GetEndRef and
	/// their Alt forms return the address of the matching word, so callers can both read and
	/// overwrite it.
	/// </summary>
	internal static unsafe FloatPair2** GetLastRef(ObjectList* self)
	{
		return (FloatPair2**)((byte*)self + 4u);
	}

	internal static unsafe FloatPair2** GetFirstRef(ObjectList* self)
	{
		return (FloatPair2**)self;
	}

	/// <summary>
	/// Reinterprets the same address as the allocator view. No separate allocator object exists,
	/// which is why the list pointer itself is passed wherever an allocator is expected.
	/// </summary>
	internal static unsafe ObjectAllocator* AsObjectAllocator(ObjectList* self)
	{
		return (ObjectAllocator*)self;
	}

	internal static unsafe void ReleaseStorage(ObjectList* self)
	{
	}

	internal static unsafe ObjectList* InitObjectList(ObjectList* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	internal static unsafe void ReleaseFloatPairRange(FloatList* self, FloatPair2* first, FloatPair2* last)
	{
	}

	internal static unsafe void ReleaseFloatPairRangeAlt(FloatList* self, FloatPair2* first, FloatPair2* last)
	{
	}

	/// <summary>
	/// True when end and last differ, which means at least one unused slot follows the elements. An
	/// all-zero list returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasSpareCapacity(FloatList* self)
	{
		return *(int*)((byte*)self + 8u) != *(int*)((byte*)self + 4u);
	}

	internal static unsafe RecordItem** GetLastRef(NodeBuffer* self)
	{
		return (RecordItem**)((byte*)self + 4u);
	}

	internal static unsafe RecordItem** GetFirstRef(NodeBuffer* self)
	{
		return (RecordItem**)self;
	}

	internal static unsafe void ReleaseStorage(NodeBuffer* self)
	{
	}

	internal static unsafe NodeBuffer* InitNodeBuffer(NodeBuffer* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	/// <summary>
	/// Destroys each 60-byte RecordItem in [first, last) with flag 0. The inequality guard is
	/// needed because the do-while body would otherwise run once on an empty range. last must be
	/// reachable from first in 60-byte steps, or the loop never meets it.
	/// </summary>
	internal static unsafe void DestroyListBlockRecords(ListBlockA* self, RecordItem* first, RecordItem* last)
	{
		RecordItem* current = first;
		if ((nint)first != (nint)last)
		{
			do
			{
				DestroyRecordItem(current, 0u);
				current = (RecordItem*)((byte*)current + 60u);
			}
			while ((nint)current != (nint)last);
		}
	}

	/// <summary>
	/// Same first/last accessor pattern, here typed as PairItem slots.
	/// </summary>
	internal static unsafe PairItem** GetLastRef(NodeHandle* self)
	{
		return (PairItem**)((byte*)self + 4u);
	}

	internal static unsafe PairItem** GetFirstRef(NodeHandle* self)
	{
		return (PairItem**)self;
	}

	internal static unsafe NodeRange* AsNodeRange(NodeHandle* self)
	{
		return (NodeRange*)self;
	}

	internal static unsafe void ReleaseStorage(NodeHandle* self)
	{
	}

	internal static unsafe NodeHandle* InitNodeHandle(NodeHandle* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	internal static unsafe void ReleasePairItemRange(PairList* self, PairItem* first, PairItem* last)
	{
	}

	/// <summary>
	/// The list itself is passed as the NodeRange allocator, which is the same cast that
	/// ClearPairList uses.
	/// </summary>
	internal static unsafe void DestroyPairItemRange(PairList* self, PairItem* first, PairItem* last)
	{
		DestroyPairItems(first, last, (NodeRange*)self);
	}

	/// <summary>
	/// True when the PairList has room for one more 40-byte item without reallocating.
	/// EmplaceBackPairItem tests the same two words.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasSpareCapacity(PairList* self)
	{
		return *(int*)((byte*)self + 8u) != *(int*)((byte*)self + 4u);
	}

	/// <summary>
	/// Same accessor pattern, here for FrameItem slots.
	/// </summary>
	internal static unsafe FrameItem** GetLastRef(ListHandle2* self)
	{
		return (FrameItem**)((byte*)self + 4u);
	}

	internal static unsafe FrameItem** GetFirstRef(ListHandle2* self)
	{
		return (FrameItem**)self;
	}

	internal static unsafe ListRange* AsListRange(ListHandle2* self)
	{
		return (ListRange*)self;
	}

	internal static unsafe void ReleaseStorage(ListHandle2* self)
	{
	}

	internal static unsafe ListHandle2* InitListHandle2(ListHandle2* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	internal static unsafe void ReleaseFrameItemRange(FrameBuffer* self, FrameItem* first, FrameItem* last)
	{
	}

	/// <summary>
	/// True when at least one 44-byte FrameItem slot lies between last and end.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasSpareCapacity(FrameBuffer* self)
	{
		return *(int*)((byte*)self + 8u) != *(int*)((byte*)self + 4u);
	}

	/// <summary>
	/// Same accessor pattern for a buffer of 2-byte short elements.
	/// </summary>
	internal static unsafe short** GetLastRef(Int2Slot* self)
	{
		return (short**)((byte*)self + 4u);
	}

	internal static unsafe short** GetFirstRef(Int2Slot* self)
	{
		return (short**)self;
	}

	internal static unsafe void ReleaseStorage(Int2Slot* self)
	{
	}

	internal static unsafe void ReleaseInt2Range(Int2Vector* self, short* first, short* last)
	{
	}

	internal static unsafe ObjectAllocator* AsObjectAllocator(ShortAllocator* self)
	{
		return (ObjectAllocator*)self;
	}

	internal static unsafe FloatPair2** GetEndRef(ObjectList* self)
	{
		return (FloatPair2**)((byte*)self + 8u);
	}

	internal static unsafe FloatPair2** GetEndRefAlt(ObjectList* self)
	{
		return (FloatPair2**)((byte*)self + 8u);
	}

	internal static unsafe FloatPair2** GetLastRefAlt(ObjectList* self)
	{
		return (FloatPair2**)((byte*)self + 4u);
	}

	internal static unsafe ObjectRange* AsObjectRange(ObjectList* self)
	{
		return (ObjectRange*)self;
	}

	/// <summary>
	/// Capacity is the byte distance from first to end shifted right by 3, since each FloatPair2 is
	/// 8 bytes. Example: first 0x2000 and end 0x2018 give 24 &gt;&gt; 3 = 3.
	/// </summary>
	internal static unsafe uint Capacity(FloatList* self)
	{
		return (uint)(*(int*)((byte*)self + 8u) - *(int*)self >> 3);
	}

	internal static unsafe RecordItem** GetEndRef(NodeBuffer* self)
	{
		return (RecordItem**)((byte*)self + 8u);
	}

	internal static unsafe ObjectCursor* AsObjectCursor(NodeBuffer* self)
	{
		return (ObjectCursor*)self;
	}

	internal static unsafe TreeBuffer* AsTreeBuffer(NodeBuffer* self)
	{
		return (TreeBuffer*)self;
	}

	/// <summary>
	/// Capacity in 60-byte RecordItems. Example: a span of 300 bytes gives 5.
	/// </summary>
	internal static unsafe uint Capacity(ListBlockA* self)
	{
		return (uint)((*(int*)((byte*)self + 8u) - *(int*)self) / 60);
	}

	internal static unsafe NodeRange* AsNodeRange(PairCursor* self)
	{
		return (NodeRange*)self;
	}

	internal static unsafe PairItem** GetEndRef(NodeHandle* self)
	{
		return (PairItem**)((byte*)self + 8u);
	}

	internal static unsafe PairItem** GetEndRefAlt(NodeHandle* self)
	{
		return (PairItem**)((byte*)self + 8u);
	}

	internal static unsafe PairItem** GetLastRefAlt(NodeHandle* self)
	{
		return (PairItem**)((byte*)self + 4u);
	}

	internal static unsafe PairRange* AsPairRange(NodeHandle* self)
	{
		return (PairRange*)self;
	}

	/// <summary>
	/// Capacity in 40-byte PairItems. Example: a span of 200 bytes gives 5.
	/// </summary>
	internal static unsafe uint Capacity(PairList* self)
	{
		return (uint)((*(int*)((byte*)self + 8u) - *(int*)self) / 40);
	}

	internal static unsafe ListRange* AsListRange(RecordCursor* self)
	{
		return (ListRange*)self;
	}

	internal static unsafe FrameItem** GetEndRef(ListHandle2* self)
	{
		return (FrameItem**)((byte*)self + 8u);
	}

	internal static unsafe FrameItem** GetEndRefAlt(ListHandle2* self)
	{
		return (FrameItem**)((byte*)self + 8u);
	}

	internal static unsafe FrameItem** GetLastRefAlt(ListHandle2* self)
	{
		return (FrameItem**)((byte*)self + 4u);
	}

	internal static unsafe RecordRange* AsRecordRange(ListHandle2* self)
	{
		return (RecordRange*)self;
	}

	/// <summary>
	/// Capacity in 44-byte FrameItems. Example: a span of 132 bytes gives 3.
	/// </summary>
	internal static unsafe uint Capacity(FrameBuffer* self)
	{
		return (uint)((*(int*)((byte*)self + 8u) - *(int*)self) / 44);
	}

	internal static unsafe short** GetEndRef(Int2Slot* self)
	{
		return (short**)((byte*)self + 8u);
	}

	internal static unsafe MapHead* AsMapHead(Int2Slot* self)
	{
		return (MapHead*)self;
	}

	internal static unsafe Int2Allocator* AsInt2Allocator(Int2Slot* self)
	{
		return (Int2Allocator*)self;
	}

	internal static unsafe uint Capacity(Int2Vector* self)
	{
		// Capacity in 2-byte shorts, using a shift by 1. Example: a span of 10 bytes gives 5.
		return (uint)(*(int*)((byte*)self + 8u) - *(int*)self >> 1);
	}

	internal static unsafe ObjectRange* AsObjectRange(ShortAllocator* self)
	{
		return (ObjectRange*)self;
	}

	internal static unsafe FloatPair2** GetFirstRefAlt(ObjectList* self)
	{
		return (FloatPair2**)self;
	}

	internal static unsafe ObjectRange* AsObjectRangeAlt(ObjectList* self)
	{
		return (ObjectRange*)self;
	}

	internal static unsafe ObjectCursor* AsObjectCursor(ObjectCursorAlt* self)
	{
		return (ObjectCursor*)self;
	}

	internal static unsafe TreeBuffer* AsTreeBuffer(ObjectCursorAlt* self)
	{
		return (TreeBuffer*)self;
	}

	internal static unsafe RecordItem** GetEndRefAlt(NodeBuffer* self)
	{
		return (RecordItem**)((byte*)self + 8u);
	}

	internal static unsafe RecordItem** GetFirstRefAlt(NodeBuffer* self)
	{
		return (RecordItem**)self;
	}

	internal static unsafe PairRange* AsPairRange(PairCursor* self)
	{
		return (PairRange*)self;
	}

	internal static unsafe PairItem** GetFirstRefAlt(NodeHandle* self)
	{
		return (PairItem**)self;
	}

	internal static unsafe PairRange* AsPairRangeAlt(NodeHandle* self)
	{
		return (PairRange*)self;
	}

	internal static unsafe RecordRange* AsRecordRange(RecordCursor* self)
	{
		return (RecordRange*)self;
	}

	internal static unsafe FrameItem** GetFirstRefAlt(ListHandle2* self)
	{
		return (FrameItem**)self;
	}

	internal static unsafe RecordRange* AsRecordRangeAlt(ListHandle2* self)
	{
		return (RecordRange*)self;
	}

	internal static unsafe MapHead* AsMapHead(EmptyState* self)
	{
		return (MapHead*)self;
	}

	internal static unsafe Int2Allocator* AsInt2Allocator(EmptyState* self)
	{
		return (Int2Allocator*)self;
	}

	internal static unsafe short** GetEndRefAlt(Int2Slot* self)
	{
		return (short**)((byte*)self + 8u);
	}

	internal static unsafe short** GetFirstRefAlt(Int2Slot* self)
	{
		return (short**)self;
	}

	internal static unsafe ObjectRange* AsObjectRangeAlt(ShortAllocator* self)
	{
		return (ObjectRange*)self;
	}

	internal static unsafe ObjectCursor* AsObjectCursorAlt(NodeBuffer* self)
	{
		return (ObjectCursor*)self;
	}

	internal static unsafe PairRange* AsPairRangeAlt(PairCursor* self)
	{
		return (PairRange*)self;
	}

	internal static unsafe RecordRange* AsRecordRangeAlt(RecordCursor* self)
	{
		return (RecordRange*)self;
	}

	internal static unsafe MapHead* AsMapHeadAlt(Int2Slot* self)
	{
		return (MapHead*)self;
	}

	internal static unsafe ObjectCursor* AsObjectCursorAlt(ObjectCursorAlt* self)
	{
		return (ObjectCursor*)self;
	}

	internal static unsafe MapHead* AsMapHeadAlt(EmptyState* self)
	{
		return (MapHead*)self;
	}

	internal static unsafe FloatPair2* IdentityFloatPair(FloatPair2* self)
	{
		return self;
	}

	internal static unsafe FloatPair2* IdentityFloatPairAlt(FloatPair2* self)
	{
		return self;
	}

	internal static unsafe PairItem* IdentityPairItem(PairItem* self)
	{
		return self;
	}

	internal static unsafe PairItem* IdentityPairItemAlt(PairItem* self)
	{
		return self;
	}

	internal static unsafe void ConstructPairItem(NodeRange* allocator, PairItem* dest, PairItem* value)
	{
		CopyPairItem(dest, value);
	}

	internal static unsafe FrameItem* IdentityFrameItem(FrameItem* self)
	{
		return self;
	}

	internal static unsafe FrameItem* IdentityFrameItemAlt(FrameItem* self)
	{
		return self;
	}

	internal static unsafe ShortAllocator* InitShortAllocator(ShortAllocator* self, InitTag tag)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	internal static unsafe void DestroyFloatPairs(FloatPair2* first, FloatPair2* last, ObjectAllocator* allocator)
	{
	}

	internal static unsafe ObjectCursorAlt* InitObjectCursorAlt(ObjectCursorAlt* self, InitTag tag)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	internal static unsafe void DestroyRecordItems(RecordItem* first, RecordItem* last, TreeBuffer* allocator)
	{
		RecordItem* current = first;
		if ((nint)first != (nint)last)
		{
			do
			{
				DestroyRecordItem(current, 0u);
				current = (RecordItem*)((byte*)current + 60u);
			}
			while ((nint)current != (nint)last);
		}
	}

	internal static unsafe PairCursor* InitPairCursor(PairCursor* self, InitTag tag)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	internal static unsafe RecordCursor* InitRecordCursor(RecordCursor* self, InitTag tag)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	internal static unsafe void DestroyInt2Items(short* first, short* last, Int2Allocator* allocator)
	{
	}

	internal static unsafe ObjectRange* InitObjectRange(ObjectRange* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	/// <summary>
	/// Computes the new capacity when requested elements must fit. The current capacity grows by
	/// half (×1.5), and requested is used if that is still too small. The test max - half &gt;=
	/// capacity keeps the sum from passing 536870911, the largest count whose 8-byte size fits in a
	/// uint. When it would pass, requested is returned as it is. Example: capacity 10, requested 11
	/// gives half 5 and returns 15. Capacity 0 returns requested.
	/// </summary>
	internal static unsafe uint GrowthCapacity(FloatList* self, uint requested)
	{
		uint capacity = (uint)(*(int*)((byte*)self + 8u) - *(int*)self >> 3);
		uint half = capacity >> 1;
		if (536870911u - half >= capacity)
		{
			capacity += half;
			if (capacity < requested)
			{
				capacity = requested;
			}
			return capacity;
		}
		return requested;
	}

	/// <summary>
	/// Copies [first, last) into uninitialised storage at dest, using the list as the allocator.
	/// </summary>
	internal static unsafe void CopyFloatPairRange(FloatList* self, FloatPair2* first, FloatPair2* last, FloatPair2* dest)
	{
		UninitializedCopyFloatPairs(first, last, dest, (ObjectAllocator*)self);
	}

	/// <summary>
	/// Same copy, but it returns the pointer that UninitializedCopyFloatPairs yields.
	/// </summary>
	internal static unsafe FloatPair2* CopyFloatPairRangeReturn(FloatList* self, FloatPair2* first, FloatPair2* last, FloatPair2* dest)
	{
		return UninitializedCopyFloatPairs(first, last, dest, (ObjectAllocator*)self);
	}

	/// <summary>
	/// The same 536870911 bound that GrowthCapacity and AllocateFloatPairs use for FloatPair2
	/// counts.
	/// </summary>
	internal static unsafe uint MaxSize(FloatList* self)
	{
		return 536870911u;
	}

	/// <summary>
	/// Element count is (last - first) &gt;&gt; 3. Example: 16 bytes used gives 2 pairs.
	/// </summary>
	internal static unsafe uint Size(FloatList* self)
	{
		return (uint)(*(int*)((byte*)self + 4u) - *(int*)self >> 3);
	}

	/// <summary>
	/// Allocates room for count FloatPair2 values. Counts above 536870911 are forced to
	/// uint.MaxValue bytes, because count * 8 would otherwise wrap to a small size. Sizes of 4096
	/// bytes or more go to AllocateAligned, smaller non-zero sizes go to AllocateRaw, and zero
	/// returns null without allocating. Example: 600 pairs is 4800 bytes and takes the aligned
	/// path, while 3 pairs is 24 bytes and takes the raw path.
	/// </summary>
	internal static unsafe FloatPair2* AllocateFloatPairs(ObjectAllocator* allocator, uint count)
	{
		uint byteCount = count * 8;
		if (536870911u < count)
		{
			byteCount = uint.MaxValue;
		}
		void* memory;
		if (byteCount >= 4096u)
		{
			memory = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			memory = AllocateRaw(byteCount);
		}
		else
		{
			memory = null;
		}
		return (FloatPair2*)memory;
	}

	internal static unsafe ObjectAllocator* IdentityObjectAllocator(ObjectAllocator* self)
	{
		return self;
	}

	internal static unsafe ObjectCursor* InitObjectCursor(ObjectCursor* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	internal static unsafe TreeBuffer* IdentityTreeBuffer(TreeBuffer* self)
	{
		return self;
	}

	internal static unsafe PairRange* InitPairRange(PairRange* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	/// <summary>
	/// PairItem version of the ×1.5 growth rule. The bound 107374182 is the largest count whose
	/// 40-byte size fits in a uint (×40 = 4294967280). Example: capacity 4, requested 5 gives half
	/// 2 and returns 6.
	/// </summary>
	internal static unsafe uint GrowthCapacity(PairList* self, uint requested)
	{
		uint capacity = (uint)((*(int*)((byte*)self + 8u) - *(int*)self) / 40);
		uint half = capacity >> 1;
		if (107374182u - half >= capacity)
		{
			capacity += half;
			if (capacity < requested)
			{
				capacity = requested;
			}
			return capacity;
		}
		return requested;
	}

	internal static unsafe void CopyPairItemRange(PairList* self, PairItem* first, PairItem* last, PairItem* dest)
	{
		UninitializedCopyPairItems(first, last, dest, (NodeRange*)self);
	}

	internal static unsafe PairItem* CopyPairItemRangeReturn(PairList* self, PairItem* first, PairItem* last, PairItem* dest)
	{
		return UninitializedCopyPairItems(first, last, dest, (NodeRange*)self);
	}

	internal static unsafe uint MaxSize(PairList* self)
	{
		// Matches the bound used in GrowthCapacity and AllocatePairItems.
		return 107374182u;
	}

	internal static unsafe uint Size(PairList* self)
	{
		// Element count is (last - first) / 40. Example: 120 bytes used gives 3 items.
		return (uint)((*(int*)((byte*)self + 4u) - *(int*)self) / 40);
	}

	/// <summary>
	/// Allocates count 40-byte PairItems. Counts above 107374182 are forced to uint.MaxValue bytes
	/// so the multiplication cannot wrap. Example: 100 items is 4000 bytes and goes to AllocateRaw,
	/// while 103 items is 4120 bytes and goes to AllocateAligned. Zero items returns null.
	/// </summary>
	internal static unsafe PairItem* AllocatePairItems(NodeRange* allocator, uint count)
	{
		uint byteCount = count * 40;
		if (107374182u < count)
		{
			byteCount = uint.MaxValue;
		}
		void* memory;
		if (byteCount >= 4096u)
		{
			memory = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			memory = AllocateRaw(byteCount);
		}
		else
		{
			memory = null;
		}
		return (PairItem*)memory;
	}

	internal static unsafe NodeRange* IdentityNodeRange(NodeRange* self)
	{
		return self;
	}

	internal static unsafe RecordRange* InitRecordRange(RecordRange* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4u) = 0;
		*(int*)((byte*)self + 8u) = 0;
		return self;
	}

	/// <summary>
	/// FrameItem version of the growth rule. The bound 97612893 is the largest count whose 44-byte
	/// size fits in a uint (×44 = 4294967292). Example: capacity 6, requested 7 gives half 3 and
	/// returns 9.
	/// </summary>
	internal static unsafe uint GrowthCapacity(FrameBuffer* self, uint requested)
	{
		uint capacity = (uint)((*(int*)((byte*)self + 8u) - *(int*)self) / 44);
		uint half = capacity >> 1;
		if (97612893u - half >= capacity)
		{
			capacity += half;
			if (capacity < requested)
			{
				capacity = requested;
			}
			return capacity;
		}
		return requested;
	}

	internal static unsafe void CopyFrameItemRange(FrameBuffer* self, FrameItem* first, FrameItem* last, FrameItem* dest)
	{
		UninitializedCopyFrameItems(first, last, dest, (ListRange*)self);
	}

	internal static unsafe FrameItem* CopyFrameItemRangeReturn(FrameBuffer* self, FrameItem* first, FrameItem* last, FrameItem* dest)
	{
		return UninitializedCopyFrameItems(first, last, dest, (ListRange*)self);
	}

	internal static unsafe uint MaxSize(FrameBuffer* self)
	{
		return 97612893u;
	}

	/// <summary>
	/// Element count is (last - first) / 44. Example: 88 bytes used gives 2 items.
	/// </summary>
	internal static unsafe uint Size(FrameBuffer* self)
	{
		return (uint)((*(int*)((byte*)self + 4u) - *(int*)self) / 44);
	}

	/// <summary>
	/// Allocates count 44-byte FrameItems with the same saturation and size split as the other
	/// allocators. Example: 93 items is 4092 bytes and uses AllocateRaw, while 94 items is 4136
	/// bytes and uses AllocateAligned.
	/// </summary>
	internal static unsafe FrameItem* AllocateFrameItems(ListRange* allocator, uint count)
	{
		uint byteCount = count * 44;
		if (97612893u < count)
		{
			byteCount = uint.MaxValue;
		}
		void* memory;
		if (byteCount >= 4096u)
		{
			memory = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			memory = AllocateRaw(byteCount);
		}
		else
		{
			memory = null;
		}
		return (FrameItem*)memory;
	}

	internal static unsafe ListRange* IdentityListRange(ListRange* self)
	{
		return self;
	}

	internal static unsafe uint MaxSize(ObjectAllocator* self)
	{
		return 536870911u;
	}

	internal static unsafe ObjectAllocator* AsObjectAllocatorAlt(ObjectList* self)
	{
		return (ObjectAllocator*)self;
	}

	internal static unsafe void CopyFloatPairRangeTagged(FloatList* self, FloatPair2* first, FloatPair2* last, FloatPair2* dest, Allocator tag)
	{
		UninitializedCopyFloatPairs(first, last, dest, (ObjectAllocator*)self);
	}

	internal static unsafe uint MaxSize(NodeRange* self)
	{
		return 107374182u;
	}

	internal static unsafe NodeRange* AsNodeRangeAlt(NodeHandle* self)
	{
		return (NodeRange*)self;
	}

	internal static unsafe void CopyPairItemRangeTagged(PairList* self, PairItem* first, PairItem* last, PairItem* dest, Allocator tag)
	{
		UninitializedCopyPairItems(first, last, dest, (NodeRange*)self);
	}

	internal static unsafe uint MaxSize(ListRange* self)
	{
		return 97612893u;
	}

	internal static unsafe ListRange* AsListRangeAlt(ListHandle2* self)
	{
		return (ListRange*)self;
	}

	internal static unsafe void CopyFrameItemRangeTagged(FrameBuffer* self, FrameItem* first, FrameItem* last, FrameItem* dest, Allocator tag)
	{
		UninitializedCopyFrameItems(first, last, dest, (ListRange*)self);
	}

	internal static unsafe ObjectAllocator* AsObjectAllocatorAlt(ShortAllocator* self)
	{
		return (ObjectAllocator*)self;
	}

	internal static unsafe NodeRange* AsNodeRangeAlt(PairCursor* self)
	{
		return (NodeRange*)self;
	}

	internal static unsafe ListRange* AsListRangeAlt(RecordCursor* self)
	{
		return (ListRange*)self;
	}

	internal static unsafe void DestroyFloatPairsTagged(FloatPair2* first, FloatPair2* last, ObjectAllocator* allocator, Allocator tag)
	{
	}

	/// <summary>
	/// Same 60-byte destroy loop as DestroyRecordItems, but it advances the first parameter
	/// directly instead of a local copy. The flag argument is not read.
	/// </summary>
	internal static unsafe void DestroyRecordItemsTagged(RecordItem* first, RecordItem* last, TreeBuffer* allocator, CopyFlag flag)
	{
		if ((nint)first != (nint)last)
		{
			do
			{
				DestroyRecordItem(first, 0u);
				first = (RecordItem*)((byte*)first + 60u);
			}
			while ((nint)first != (nint)last);
		}
	}

	internal static unsafe void DestroyInt2ItemsTagged(short* first, short* last, Int2Allocator* allocator, Allocator tag)
	{
	}

	/// <summary>
	/// Both state values are default-initialised and passed to CopyFloatPairsWithState in the order
	/// B then A. Its return value is passed back unchanged.
	/// </summary>
	internal static unsafe FloatPair2* UninitializedCopyFloatPairs(FloatPair2* first, FloatPair2* last, FloatPair2* dest, ObjectAllocator* allocator)
	{
		AllocatorStateA stateA = default(AllocatorStateA);
		AllocatorStateB stateB = default(AllocatorStateB);
		return CopyFloatPairsWithState(first, last, dest, allocator, stateB, stateA);
	}

	/// <summary>
	/// The arguments are slots holding addresses, so the stored 32-bit addresses are read and
	/// subtracted, not the slot addresses. Example: *first 0x2000 and *last 0x2018 give 24 &gt;&gt;
	/// 3 = 3.
	/// </summary>
	internal static unsafe int CountFloatPairsBetween(FloatPair2** first, FloatPair2** last)
	{
		return *(int*)last - *(int*)first >> 3;
	}

	/// <summary>
	/// Item count between the addresses held in the two slots, using the 40-byte PairItem stride.
	/// </summary>
	internal static unsafe int CountPairItemsBetween(PairItem** first, PairItem** last)
	{
		return (*(int*)last - *(int*)first) / 40;
	}

	/// <summary>
	/// Item count between the addresses held in the two slots, using the 44-byte FrameItem stride.
	/// </summary>
	internal static unsafe int CountFrameItemsBetween(FrameItem** first, FrameItem** last)
	{
		return (*(int*)last - *(int*)first) / 44;
	}

	internal static unsafe RecordItem* IdentityRecordItem(RecordItem* self)
	{
		return self;
	}

	/// <summary>
	/// The allocator argument is not read. The item is destroyed with flag 0, as in the range
	/// loops.
	/// </summary>
	internal static unsafe void DestroyRecordItemWith(TreeBuffer* allocator, RecordItem* item)
	{
		DestroyRecordItem(item, 0u);
	}

	internal static unsafe FloatPair2* IdentityFloatPairB(FloatPair2* self)
	{
		return self;
	}

	internal static unsafe int CountFloatPairsBetweenTagged(FloatPair2** first, FloatPair2** last, CountTag tag)
	{
		return *(int*)last - *(int*)first >> 3;
	}

	internal static unsafe FloatPair2* OffsetFloatPair(FloatPair2* self, int offset)
	{
		return self;
	}

	internal static unsafe AllocatorTag* IdentityAllocatorTag(AllocatorTag* self, FloatPair2** first, FloatPair2** last)
	{
		return self;
	}

	/// <summary>
	/// Writes the pointer into the slot as a 32-bit value, matching the 4-byte words every
	/// container here uses for first, last and end.
	/// </summary>
	internal static unsafe void SetFloatPairPointer(FloatPair2** slot, FloatPair2* value)
	{
		*(int*)slot = (int)value;
	}

	internal static unsafe PairItem* IdentityPairItemB(PairItem* self)
	{
		return self;
	}

	internal static unsafe int CountPairItemsBetweenTagged(PairItem** first, PairItem** last, CountTag tag)
	{
		return (*(int*)last - *(int*)first) / 40;
	}

	internal static unsafe PairItem* OffsetPairItem(PairItem* self, int offset)
	{
		return self;
	}

	internal static unsafe void SetPairItemPointer(PairItem** slot, PairItem* value)
	{
		*(int*)slot = (int)value;
	}

	internal static unsafe FrameItem* IdentityFrameItemB(FrameItem* self)
	{
		return self;
	}

	internal static unsafe int CountFrameItemsBetweenTagged(FrameItem** first, FrameItem** last, CountTag tag)
	{
		return (*(int*)last - *(int*)first) / 44;
	}

	internal static unsafe FrameItem* OffsetFrameItem(FrameItem* self, int offset)
	{
		return self;
	}

	internal static unsafe void SetFrameItemPointer(FrameItem** slot, FrameItem* value)
	{
		*(int*)slot = (int)value;
	}

	/// <summary>
	/// Makes the start word (0) equal to the current word (4) and returns that position. The
	/// matching ReleaseCursor destroys only the items between these two words, so after a commit
	/// there is nothing left for it to destroy.
	/// </summary>
	internal static unsafe FrameItem* CommitCursor(FloatCursor* cursor)
	{
		int current = *(int*)((byte*)cursor + 4u);
		*(int*)cursor = current;
		return (FrameItem*)current;
	}

	/// <summary>
	/// The cursor starts with both start and current at start, and the allocator in word 8, so the
	/// range it covers is empty.
	/// </summary>
	internal static unsafe FloatCursor* InitCursor(FloatCursor* self, FrameItem* start, ListRange* allocator)
	{
		*(int*)self = (int)start;
		*(int*)((byte*)self + 4u) = (int)start;
		*(int*)((byte*)self + 8u) = (int)allocator;
		return self;
	}

	internal static unsafe PairItem* CommitCursor(ItemCursor* cursor)
	{
		int current = *(int*)((byte*)cursor + 4u);
		*(int*)cursor = current;
		return (PairItem*)current;
	}

	/// <summary>
	/// Destroys the PairItems in [word 0, word 4) using the allocator stored in word 8. After
	/// CommitCursor, or right after InitCursor, the range is empty and nothing is destroyed.
	/// </summary>
	internal static unsafe void ReleaseCursor(ItemCursor* cursor)
	{
		DestroyPairItems((PairItem*)(*(int*)cursor), (PairItem*)(*(int*)((byte*)cursor + 4u)), (NodeRange*)(*(int*)((byte*)cursor + 8u)));
	}

	/// <summary>
	/// Sets the start and current words to start and stores the allocator that ReleaseCursor will
	/// pass to DestroyPairItems.
	/// </summary>
	internal static unsafe ItemCursor* InitCursor(ItemCursor* self, PairItem* start, NodeRange* allocator)
	{
		*(int*)self = (int)start;
		*(int*)((byte*)self + 4u) = (int)start;
		*(int*)((byte*)self + 8u) = (int)allocator;
		return self;
	}

	/// <summary>
	/// FloatPair2 form of CommitCursor. Its ReleaseCursor has no body, so committing only moves the
	/// start word.
	/// </summary>
	internal static unsafe FloatPair2* CommitCursor(FloatPairCursor* cursor)
	{
		int current = *(int*)((byte*)cursor + 4u);
		*(int*)cursor = current;
		return (FloatPair2*)current;
	}

	internal static unsafe void ReleaseCursor(FloatPairCursor* cursor)
	{
	}

	internal static unsafe FloatPairCursor* InitCursor(FloatPairCursor* self, FloatPair2* start, ObjectAllocator* allocator)
	{
		*(int*)self = (int)start;
		*(int*)((byte*)self + 4u) = (int)start;
		*(int*)((byte*)self + 8u) = (int)allocator;
		return self;
	}

	internal static unsafe FloatPair2* IdentityFloatPairC(FloatPair2* self)
	{
		return self;
	}

	internal static unsafe PairItem* IdentityPairItemC(PairItem* self)
	{
		return self;
	}

	internal static unsafe FrameItem* IdentityFrameItemC(FrameItem* self)
	{
		return self;
	}

	internal static unsafe FloatPair2* IdentityFloatPairD(FloatPair2* self)
	{
		return self;
	}

	internal static unsafe PairItem* IdentityPairItemD(PairItem* self)
	{
		return self;
	}

	internal static unsafe FrameItem* IdentityFrameItemD(FrameItem* self)
	{
		return self;
	}

	/// <summary>
	/// Takes over other's three words and then zeroes them in other. After this, other holds the
	/// same all-zero state the Init methods produce, and only self refers to the storage.
	/// </summary>
	internal static unsafe ChannelTail* TakeChannelTail(ChannelTail* self, ChannelTail* other)
	{
		*(int*)self = *(int*)other;
		*(int*)((byte*)self + 4u) = *(int*)((byte*)other + 4u);
		*(int*)((byte*)self + 8u) = *(int*)((byte*)other + 8u);
		*(int*)other = 0;
		*(int*)((byte*)other + 4u) = 0;
		*(int*)((byte*)other + 8u) = 0;
		return self;
	}

	internal static unsafe HandleRaw* IdentityHandleRaw(HandleRaw* self)
	{
		return self;
	}

	/// <summary>
	/// Copies a ChannelHeader one member at a time. The three plain words at 0–8 and the int at 24
	/// are copied directly. The FloatList at 12 goes through AssignFloatList, the FrameBuffer at 28
	/// through AssignFrameBuffer, and the 12-byte tail at 40 through MoveIntBuffer.
	/// </summary>
	internal static unsafe ChannelHeader* CopyChannelHeader(ChannelHeader* self, ChannelHeader* other)
	{
		*(int*)self = *(int*)other;
		*(int*)((byte*)self + 4u) = *(int*)((byte*)other + 4u);
		*(int*)((byte*)self + 8u) = *(int*)((byte*)other + 8u);
		AssignFloatList((FloatList*)((byte*)self + 12u), (FloatList*)((byte*)other + 12u));
		*(int*)((byte*)self + 24u) = *(int*)((byte*)other + 24u);
		AssignFrameBuffer((FrameBuffer*)((byte*)self + 28u), (FrameBuffer*)((byte*)other + 28u));
		MoveIntBuffer((ChannelTail*)((byte*)self + 40u), (ChannelTail*)((byte*)other + 40u));
		return self;
	}

	/// <summary>
	/// The FrameBuffer at offset 0 is assigned through AssignFrameBuffer, and then the int at
	/// offset 12 is copied directly.
	/// </summary>
	internal static unsafe BufferHeader* CopyBufferHeader(BufferHeader* self, BufferHeader* other)
	{
		AssignFrameBuffer((FrameBuffer*)self, (FrameBuffer*)other);
		*(int*)((byte*)self + 12u) = *(int*)((byte*)other + 12u);
		return self;
	}

	internal static unsafe ExtendedHeader* CopyExtendedHeader(ExtendedHeader* self, ExtendedHeader* other)
	{
		CopyComponentBaseB((ComponentBaseB*)self, (ComponentBaseB*)other);
		return self;
	}

	/// <summary>
	/// ComponentBaseB starts with a CharBuffer2: 16 inline bytes, a length at 16 and a capacity at
	/// 20. Four floats follow at 24–36, and then four 12-byte buffers at 40, 52, 64 and 76, each
	/// passed to MoveIntBuffer.
	/// </summary>
	internal static unsafe ComponentBaseB* CopyComponentBaseB(ComponentBaseB* self, ComponentBaseB* other)
	{
		CopyCharBuffer((CharBuffer2*)self, (CharBuffer2*)other);
		*(float*)((byte*)self + 24u) = *(float*)((byte*)other + 24u);
		*(float*)((byte*)self + 28u) = *(float*)((byte*)other + 28u);
		*(float*)((byte*)self + 32u) = *(float*)((byte*)other + 32u);
		*(float*)((byte*)self + 36u) = *(float*)((byte*)other + 36u);
		MoveIntBuffer((ChannelTail*)((byte*)self + 40u), (ChannelTail*)((byte*)other + 40u));
		MoveIntBuffer((ChannelTail*)((byte*)self + 52u), (ChannelTail*)((byte*)other + 52u));
		MoveIntBuffer((ChannelTail*)((byte*)self + 64u), (ChannelTail*)((byte*)other + 64u));
		MoveIntBuffer((ChannelTail*)((byte*)self + 76u), (ChannelTail*)((byte*)other + 76u));
		return self;
	}

	/// <summary>
	/// Returns whether the NativeRef pointer is non-null. The handle argument is not used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNativeRef(NativeHandle* handle, NativeRef* value)
	{
		NativeRef* ptr = value;
		return (nint)ptr != 0;
	}

	/// <summary>
	/// Returns whether the HandleRaw pointer is non-null. The handle argument is not used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasHandleRaw(NativeHandle* handle, HandleRaw* value)
	{
		HandleRaw* ptr = value;
		return (nint)ptr != 0;
	}

	/// <summary>
	/// ExtendedRef is copied entirely as its leading ChannelHeader.
	/// </summary>
	internal static unsafe ExtendedRef* CopyExtendedRef(ExtendedRef* self, ExtendedRef* other)
	{
		CopyChannelHeader((ChannelHeader*)self, (ChannelHeader*)other);
		return self;
	}
}
