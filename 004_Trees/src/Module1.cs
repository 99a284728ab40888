/*
 * Low-level helpers over raw memory laid out at fixed byte offsets, with pointers held in 4-byte
 * fields: sized allocation, bookkeeping for contiguous ranges, short/long string checks, and a
 * growable array of 16-byte float vectors. Allocation requests of 4096 bytes or more go through
 * AllocateAlignedBlock, smaller nonzero sizes go straight to AllocatePage, and zero yields null;
 * the typed allocators first saturate oversized counts to uint.MaxValue. Ranges are three-field
 * headers (start at 0, used end at 4, storage end at 8), and their counts come from pointer
 * differences divided by the element size. Appender structs fill a range and can destroy partial
 * work, and many members only reinterpret a pointer as another header type or return their
 * argument unchanged.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Puts the string into its empty short form: size at offset 16 becomes 0, capacity at offset
	/// 20 becomes 15, and the first inline byte becomes the terminator. EqualsCStringCore treats a
	/// capacity below 16 as inline storage at offset 0, so this state reads as an empty string.
	/// </summary>
	internal unsafe static void ResetShortString(SmallString* text)
	{
		*(int*)((byte*)text + 16L) = 0;
		*(int*)((byte*)text + 20L) = 15;
		*(sbyte*)text = 0;
	}

	internal unsafe static uint GetMaxShortLength(SmallString* text)
	{
		return 2147483647u;
	}

	/// <summary>
	/// Returns whichever pointer refers to the larger value; on a tie the left pointer is returned,
	/// as PickSmallerPointer also does.
	/// </summary>
	internal unsafe static uint* PickLargerPointer(uint* left, uint* right)
	{
		uint* result;
		if (*left >= *right)
		{
			result = left;
		}
		else
		{
			result = right;
		}
		return result;
	}

	/// <summary>
	/// Measures the NUL-terminated source by walking to its terminator, then passes
	/// AssignFromBuffer the byte count without the terminator; an empty source gives length 0.
	/// </summary>
	internal unsafe static SmallString* AssignFromCString(SmallString* target, sbyte* source)
	{
		sbyte* end = source;
		if (*source != 0)
		{
			do
			{
				end++;
			}
			while (*end != 0);
		}
		int length = (int)((long)end - (long)source);
		return Module1.AssignFromBuffer(target, source, (uint)length);
	}

	/// <summary>
	/// Routes by size: 4096 bytes or more go to AllocateAlignedBlock, 1 to 4095 bytes go directly
	/// to AllocatePage, and 0 returns null without allocating.
	/// </summary>
	internal unsafe static sbyte* AllocateBuffer(BlockNine* block, uint size)
	{
		void* result;
		if (size >= 4096u)
		{
			result = Module1.AllocateAlignedBlock(size);
		}
		else if (size != 0u)
		{
			result = (void*)Module1.AllocatePage(size);
		}
		else
		{
			result = null;
		}
		return (sbyte*)result;
	}

	/// <summary>
	/// Address of the pointer field at offset 8 of the table header; GetFirstPointerSlot returns
	/// offset 4 and GetEndPointerSlot also returns offset 8.
	/// </summary>
	internal unsafe static Record12** GetLastPointerSlot(TableHeader* table)
	{
		return (Record12**)((byte*)table + 8L);
	}

	internal unsafe static Record12** GetFirstPointerSlot(TableHeader* table)
	{
		return (Record12**)((byte*)table + 4L);
	}

	/// <summary>
	/// Reinterprets the same address as another header type; nothing is copied, so the two layouts
	/// must agree at every offset the caller touches.
	/// </summary>
	internal unsafe static RecordListView* CastToIteratorView(TableHeader* table)
	{
		return (RecordListView*)table;
	}

	internal unsafe static RecordListView* CastToRangeView(TableHeader* table)
	{
		return (RecordListView*)table;
	}

	internal unsafe static Allocator12* CastToCursorView(TableHeader* table)
	{
		return (Allocator12*)table;
	}

	internal unsafe static void ResetContainer(TableHeader* table)
	{
	}

	internal unsafe static Allocator48* CastToBufferView(BufferBuilder* builder)
	{
		return (Allocator48*)builder;
	}

	internal unsafe static Record** GetItemsSlot(Holder48* holder)
	{
		return (Record**)((byte*)holder + 8L);
	}

	internal unsafe static Record** GetItemsSlotCopy(Holder48* holder)
	{
		return (Record**)((byte*)holder + 8L);
	}

	internal unsafe static ItemRangeView* CastToCollectionView(Holder48* holder)
	{
		return (ItemRangeView*)holder;
	}

	internal unsafe static ItemRangeView* CastToCollectionRange(Holder48* holder)
	{
		return (ItemRangeView*)holder;
	}

	internal unsafe static void ClearCollection(Holder48* holder)
	{
	}

	internal unsafe static Builder2* CastToEntryView(Builder* builder)
	{
		return (Builder2*)builder;
	}

	internal unsafe static Builder2* CastToEntryRange(Builder* builder)
	{
		return (Builder2*)builder;
	}

	internal unsafe static RangeView* CastToNodeView(Builder2* builder)
	{
		return (RangeView*)builder;
	}

	internal unsafe static RangeView* CastToNodeRange(Builder2* builder)
	{
		return (RangeView*)builder;
	}

	internal unsafe static BaseRange* CastToHandleView(Builder2* builder)
	{
		return (BaseRange*)builder;
	}

	/// <summary>
	/// Stores the start pointer into the header's first 4-byte field and returns the header; the
	/// view argument takes no part.
	/// </summary>
	internal unsafe static CollectionHeader* InitNodeLink(CollectionHeader* header, RangeStart* start, RangeView* view)
	{
		*(int*)header = (int)start;
		return header;
	}

	internal unsafe static BaseRange* CastToHeaderView(RangeOwner* owner)
	{
		return (BaseRange*)owner;
	}

	/// <summary>
	/// Passes the 56-byte slot to DestroyHeader56, which hands it to CommitMemory with size 56.
	/// </summary>
	internal unsafe static void AssignHeader(RangeOwner* owner, RangeStart* slot)
	{
		Module1.DestroyHeader56((BaseRange*)owner, slot);
	}

	internal unsafe static BlockSix* CastToSlotView(SlotHandle* handle)
	{
		return (BlockSix*)handle;
	}

	internal unsafe static Allocator* CastToSlotHandle(SlotHandle* handle)
	{
		return (Allocator*)handle;
	}

	internal unsafe static Allocator* CastToSlotRange(SlotHandle* handle)
	{
		return (Allocator*)handle;
	}

	internal unsafe static ObjectSlot** GetArrayPointerSlot(VectorHeader* header)
	{
		return (ObjectSlot**)((byte*)header + 8L);
	}

	internal unsafe static ObjectSlot** GetArrayPointerRange(VectorHeader* header)
	{
		return (ObjectSlot**)((byte*)header + 8L);
	}

	internal unsafe static BlockSix* CastToRegionView(VectorHeader* header)
	{
		return (BlockSix*)header;
	}

	internal unsafe static BlockEight* CastToBlockView(BlockHandle* handle)
	{
		return (BlockEight*)handle;
	}

	internal unsafe static BlockNine* CastToBlockHandle(BlockHandle* handle)
	{
		return (BlockNine*)handle;
	}

	internal unsafe static sbyte** GetTextPointerSlot(BlockHeader* header)
	{
		return (sbyte**)((byte*)header + 8L);
	}

	internal unsafe static sbyte** GetTextPointerRange(BlockHeader* header)
	{
		return (sbyte**)((byte*)header + 8L);
	}

	internal unsafe static BlockEight* CastToTextHandle(BlockHeader* header)
	{
		return (BlockEight*)header;
	}

	internal unsafe static void ClearText(BlockHeader* header)
	{
	}

	/// <summary>
	/// Computes capacity, not the used count: the storage-end field at offset 8 minus the start at
	/// offset 0, shifted right by 4 for 16-byte elements. Example: a start of 0x1000 and a storage
	/// end of 0x1040 give 4.
	/// </summary>
	internal unsafe static uint GetElementCount16(SlotVector* vector)
	{
		return (uint)(*(int*)((byte*)vector + 8L) - *(int*)vector >> 4);
	}

	/// <summary>
	/// Largest count whose 16-byte total fits in 32 bits: 268435455 * 16 = 4294967280.
	/// </summary>
	internal unsafe static uint GetMaxElementCount16(SlotVector* vector)
	{
		return 268435455u;
	}

	/// <summary>
	/// Multiplies count by 16; when count exceeds 268435455 the product would wrap, so the byte
	/// count becomes uint.MaxValue and the request stays huge instead of turning small. The result
	/// then follows the same size routing as AllocateRaw.
	/// </summary>
	internal unsafe static ObjectSlot* AllocateElements16(Allocator* allocator, uint count)
	{
		uint byteCount = count * 16u;
		if (count > 268435455u)
		{
			byteCount = uint.MaxValue;
		}
		void* result;
		if (byteCount >= 4096u)
		{
			result = Module1.AllocateAlignedBlock(byteCount);
		}
		else if (byteCount != 0u)
		{
			result = (void*)Module1.AllocatePage(byteCount);
		}
		else
		{
			result = null;
		}
		return (ObjectSlot*)result;
	}

	/// <summary>
	/// Calls ReleaseRecord12 on each 12-byte record from first up to, but not including, last;
	/// first equal to last does nothing. last must be reachable from first in 12-byte steps for the
	/// loop to stop at it.
	/// </summary>
	internal unsafe static void DestroyRange12(HeaderVector* headers, Record12* first, Record12* last)
	{
		Record12* current = first;
		if (first != last)
		{
			do
			{
				Module1.ReleaseRecord12(current);
				current = (Record12*)((byte*)current + 12L);
			}
			while (current != last);
		}
	}

	/// <summary>
	/// Uses the storage-end field at offset 8, so this is the capacity in 12-byte records;
	/// ValidateAllRanges uses offset 4 for the used count instead. Example: 36 bytes between the
	/// fields gives 3.
	/// </summary>
	internal unsafe static uint GetCount12(HeaderVector* headers)
	{
		int byteCount = *(int*)((byte*)headers + 8L) - *(int*)headers;
		return (uint)((long)byteCount / 12L);
	}

	/// <summary>
	/// Capacity in 48-byte items, taken from the fields at offsets 0 and 8; GrowCapacity repeats
	/// this calculation.
	/// </summary>
	internal unsafe static uint GetCount48(Record12* records)
	{
		return (uint)((long)(*(int*)((byte*)records + 8L) - *(int*)records) / 48L);
	}

	internal unsafe static void ValidateRange(ByteBuffer* buffer, sbyte* first, sbyte* last)
	{
	}

	internal unsafe static WideBuffer* CastToStreamView(LinkEntry* entry)
	{
		return (WideBuffer*)entry;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLongForm(WideBuffer* buffer)
	{
		// A capacity of 8 or more at offset 20 marks the long form; 8 two-byte characters take the
		// same 16 bytes that EqualsCStringCore's narrow limit of 16 covers.
		int isLong = ((8u <= (uint)(*(int*)((byte*)buffer + 20L))) ? 1 : 0);
		return isLong != 0;
	}

	/// <summary>
	/// Returns first; second plays no part.
	/// </summary>
	internal unsafe static CharBuffer* SelectFirstChars(CharBuffer* first, CharBuffer* second)
	{
		return first;
	}

	internal unsafe static WideBuffer* CastToSwitchView(WideBufferHeader* header)
	{
		return (WideBuffer*)header;
	}

	internal unsafe static CharBuffer* CastToOutputView(WideBufferHeader* header)
	{
		return (CharBuffer*)header;
	}

	internal unsafe static CharBuffer* CastToOutputRange(WideBufferHeader* header)
	{
		return (CharBuffer*)header;
	}

	internal unsafe static void ResetOutput(WideBufferHeader* header)
	{
	}

	internal unsafe static Handle10* CastToLinkView(LinkHeader* header)
	{
		return (Handle10*)header;
	}

	internal unsafe static Handle10* CastToLinkRange(LinkHeader* header)
	{
		return (Handle10*)header;
	}

	internal unsafe static BlockNine* CastToRootView(LinkHeader* header)
	{
		return (BlockNine*)header;
	}

	internal unsafe static BlockNine* CastToRootRange(LinkHeader* header)
	{
		return (BlockNine*)header;
	}

	internal unsafe static uint GetUnlimitedSize(BlockNine* block)
	{
		return uint.MaxValue;
	}

	internal unsafe static void CopyChar(char* target, char* source)
	{
		*target = *source;
	}

	internal unsafe static RecordListView* CastToSequenceView(SequenceHandle* handle)
	{
		return (RecordListView*)handle;
	}

	internal unsafe static RecordListView* CastToSequenceRange(SequenceHandle* handle)
	{
		return (RecordListView*)handle;
	}

	internal unsafe static Allocator12* CastToSequenceHandle(SequenceHandle* handle)
	{
		return (Allocator12*)handle;
	}

	internal unsafe static Record12** GetEndPointerSlot(TableHeader* table)
	{
		return (Record12**)((byte*)table + 8L);
	}

	internal unsafe static ItemRangeView* CastToBufferHandle(BufferBuilder* builder)
	{
		return (ItemRangeView*)builder;
	}

	internal unsafe static ItemRangeView* CastToBufferCursor(BufferBuilder* builder)
	{
		return (ItemRangeView*)builder;
	}

	internal unsafe static BaseRange* CastToHandleRange(Builder2* builder)
	{
		return (BaseRange*)builder;
	}

	/// <summary>
	/// Replaces the first field with a node from AllocateHeadNode without clearing the second
	/// field, unlike InitHeader.
	/// </summary>
	internal unsafe static void InitHeaderFromPointer(RangeOwner* owner)
	{
		*(int*)owner = (int)Module1.AllocateHeadNode(owner);
	}

	internal unsafe static BlockSix* CastToSlotRegion(SlotHandle* handle)
	{
		return (BlockSix*)handle;
	}

	internal unsafe static uint GetSlotLimit16(Allocator* allocator)
	{
		return 268435455u;
	}

	internal unsafe static BlockEight* CastToBlockRegion(BlockHandle* handle)
	{
		return (BlockEight*)handle;
	}

	internal unsafe static WideBuffer* CastToStreamHandle(LinkEntry* entry)
	{
		return (WideBuffer*)entry;
	}

	internal unsafe static CharBuffer* CastToStreamResult(LinkEntry* entry)
	{
		return (CharBuffer*)entry;
	}

	internal unsafe static CharBuffer* CastToStreamResultRange(LinkEntry* entry)
	{
		return (CharBuffer*)entry;
	}

	internal unsafe static uint GetMaxLongLength(LongString* text)
	{
		return 2147483646u;
	}

	/// <summary>
	/// Doubles count for two-byte characters; a count above 2147483647 would wrap the shift, so the
	/// byte count saturates to uint.MaxValue before the usual size routing.
	/// </summary>
	internal unsafe static char* AllocateChars(CharBuffer* buffer, uint count)
	{
		uint byteCount = count << 1;
		if (count > 2147483647u)
		{
			byteCount = uint.MaxValue;
		}
		void* result;
		if (byteCount >= 4096u)
		{
			result = Module1.AllocateAlignedBlock(byteCount);
		}
		else if (byteCount != 0u)
		{
			result = (void*)Module1.AllocatePage(byteCount);
		}
		else
		{
			result = null;
		}
		return (char*)result;
	}

	internal unsafe static uint GetCharLimit(CharBuffer* buffer)
	{
		return 2147483647u;
	}

	/// <summary>
	/// Sizes 56-byte slots; 76695844 * 56 = 4294967264 is the last count that fits in 32 bits, so
	/// larger counts saturate to uint.MaxValue.
	/// </summary>
	internal unsafe static RangeStart* AllocateSlots56(BaseRange* range, uint count)
	{
		uint byteCount = count * 56u;
		if (count > 76695844u)
		{
			byteCount = uint.MaxValue;
		}
		void* result;
		if (byteCount >= 4096u)
		{
			result = Module1.AllocateAlignedBlock(byteCount);
		}
		else if (byteCount != 0u)
		{
			result = (void*)Module1.AllocatePage(byteCount);
		}
		else
		{
			result = null;
		}
		return (RangeStart*)result;
	}

	internal unsafe static uint* PickSmallerPointer(uint* left, uint* right)
	{
		uint* result;
		if (*right >= *left)
		{
			result = left;
		}
		else
		{
			result = right;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualsCString(SmallString* text, sbyte* other)
	{
		return Module1.EqualsCStringCore(text, other);
	}

	internal unsafe static RangeView* PassThroughNode(RangeView* view)
	{
		return view;
	}

	internal unsafe static ObjectSlot* PassThroughElement(ObjectSlot* slot)
	{
		return slot;
	}

	/// <summary>
	/// Zeroes the start, used-end and storage-end fields, leaving an empty range with no storage,
	/// so both count helpers read 0.
	/// </summary>
	internal unsafe static VectorHeader* InitArrayRegion(VectorHeader* header, Allocator* allocator)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4L) = 0;
		*(int*)((byte*)header + 8L) = 0;
		return header;
	}

	/// <summary>
	/// Moves the elements in [first, last) into uninitialized memory at target through
	/// UninitializedMove16, treating the vector as the allocator, and returns that call's result.
	/// </summary>
	internal unsafe static ObjectSlot* RelocateElements16(SlotVector* vector, ObjectSlot* first, ObjectSlot* last, ObjectSlot* target)
	{
		return Module1.UninitializedMove16(first, last, target, (Allocator*)vector);
	}

	internal unsafe static Record* PassThroughItem(Record* item)
	{
		return item;
	}

	internal unsafe static Record* PassThroughItemRange(Record* item)
	{
		return item;
	}

	internal unsafe static void RelocateItems(Allocator48* allocator, Record* target, Record* source)
	{
		Module1.CopyRecord(target, source);
	}

	internal unsafe static sbyte* PassThroughText(sbyte* text)
	{
		return text;
	}

	internal unsafe static sbyte* PassThroughTextRange(sbyte* text)
	{
		return text;
	}

	internal unsafe static NodePointer* PassThroughView(NodePointer* node)
	{
		return node;
	}

	/// <summary>
	/// Empty three-field range: start, used end and storage end all set to 0.
	/// </summary>
	internal unsafe static SequenceHandle* InitSequence(SequenceHandle* handle, AllocatorTag2 tag)
	{
		*(int*)handle = 0;
		*(int*)((byte*)handle + 4L) = 0;
		*(int*)((byte*)handle + 8L) = 0;
		return handle;
	}

	internal unsafe static BufferBuilder* InitBuffer(BufferBuilder* builder, AllocatorTag2 tag)
	{
		*(int*)builder = 0;
		*(int*)((byte*)builder + 4L) = 0;
		*(int*)((byte*)builder + 8L) = 0;
		return builder;
	}

	/// <summary>
	/// Passes the slot to CommitMemory with size 56; unlike the 12-byte and 16-byte range helpers,
	/// it runs no per-element release first.
	/// </summary>
	internal unsafe static void DestroyHeader56(BaseRange* range, RangeStart* slot)
	{
		void* block = slot;
		Module1.CommitMemory(block, 56u);
	}

	internal unsafe static BlockHandle* InitBlock(BlockHandle* handle, AllocatorTag2 tag)
	{
		*(int*)handle = 0;
		*(int*)((byte*)handle + 4L) = 0;
		*(int*)((byte*)handle + 8L) = 0;
		return handle;
	}

	/// <summary>
	/// Calls DestroyObjectSlot on each 16-byte slot in [first, last); first equal to last does
	/// nothing.
	/// </summary>
	internal unsafe static void DestroyElementRange16(ObjectSlot* first, ObjectSlot* last, Allocator* allocator)
	{
		ObjectSlot* current = first;
		if (first != last)
		{
			do
			{
				Module1.DestroyObjectSlot(current);
				current = (ObjectSlot*)((byte*)current + 16L);
			}
			while (current != last);
		}
	}

	internal unsafe static char* PassThroughChar(char* value)
	{
		return value;
	}

	internal unsafe static char** PassThroughCharSlot(char** slot)
	{
		return slot;
	}

	internal unsafe static void ResetCharSlot(CharBuffer* buffer, char** slot)
	{
	}

	internal unsafe static sbyte** PassThroughTextSlot(sbyte** slot)
	{
		return slot;
	}

	internal unsafe static void ResetTextSlot(BlockNine* block, sbyte** slot)
	{
	}

	/// <summary>
	/// Copies the 4-byte pointer value from source to target.
	/// </summary>
	internal unsafe static void CopyTextPointer(BlockNine* block, sbyte** target, sbyte** source)
	{
		*(int*)target = *(int*)source;
	}

	/// <summary>
	/// The size routing that the typed allocators repeat inline: at least 4096 bytes go through
	/// AllocateAlignedBlock, other nonzero sizes go straight to AllocatePage, and zero returns null
	/// without calling either.
	/// </summary>
	internal unsafe static void* AllocateRaw(uint size)
	{
		if (size >= 4096u)
		{
			return Module1.AllocateAlignedBlock(size);
		}
		if (size != 0u)
		{
			return (void*)Module1.AllocatePage(size);
		}
		return null;
	}

	/// <summary>
	/// Byte size for count 16-byte elements, saturating to uint.MaxValue above 268435455 so the
	/// product cannot wrap.
	/// </summary>
	internal static uint GetSlotBytes16(uint count)
	{
		uint byteCount = count * 16u;
		if (count > 268435455u)
		{
			byteCount = uint.MaxValue;
		}
		return byteCount;
	}

	/// <summary>
	/// Same release walk as DestroyRange12, stepping through 12-byte records until last.
	/// </summary>
	internal unsafe static void DestroyRange12View(Record12* first, Record12* last, Allocator12* allocator)
	{
		Record12* current = first;
		if (first != last)
		{
			do
			{
				Module1.ReleaseRecord12(current);
				current = (Record12*)((byte*)current + 12L);
			}
			while (current != last);
		}
	}

	internal unsafe static void ValidateText(sbyte* first, sbyte* last, BlockNine* block)
	{
	}

	internal unsafe static void CopyCharPointer(CharBuffer* buffer, char** target, char** source)
	{
		*(int*)target = *(int*)source;
	}

	internal static uint GetCharBytes(uint count)
	{
		uint byteCount = count << 1;
		if (count > 2147483647u)
		{
			byteCount = uint.MaxValue;
		}
		return byteCount;
	}

	internal unsafe static void SwapBytes(sbyte* left, sbyte* right)
	{
		sbyte value = *left;
		*left = *right;
		*right = value;
	}

	internal unsafe static RangeStart** PassThroughSlotPointer(RangeStart** slot)
	{
		return slot;
	}

	internal unsafe static void CopySlotPointer(BaseRange* range, RangeStart** target, RangeStart** source)
	{
		*(int*)target = *(int*)source;
	}

	/// <summary>
	/// Byte size for count 56-byte slots, saturating to uint.MaxValue above 76695844, where the
	/// product would wrap.
	/// </summary>
	internal static uint GetSlotBytes56(uint count)
	{
		uint byteCount = count * 56u;
		if (count > 76695844u)
		{
			byteCount = uint.MaxValue;
		}
		return byteCount;
	}

	internal unsafe static RecordListView* InitListView(RecordListView* view)
	{
		*(int*)view = 0;
		*(int*)((byte*)view + 4L) = 0;
		*(int*)((byte*)view + 8L) = 0;
		return view;
	}

	internal unsafe static ItemRangeView* InitRange(ItemRangeView* view)
	{
		*(int*)view = 0;
		*(int*)((byte*)view + 4L) = 0;
		*(int*)((byte*)view + 8L) = 0;
		return view;
	}

	internal unsafe static TreeHeader* PassThroughHandle(IntSource* source, TreeHeader* header)
	{
		return header;
	}

	internal unsafe static BlockSix* InitSlotView(BlockSix* view)
	{
		*(int*)view = 0;
		*(int*)((byte*)view + 4L) = 0;
		*(int*)((byte*)view + 8L) = 0;
		return view;
	}

	internal unsafe static BlockEight* InitBlockView(BlockEight* view)
	{
		*(int*)view = 0;
		*(int*)((byte*)view + 4L) = 0;
		*(int*)((byte*)view + 8L) = 0;
		return view;
	}

	internal unsafe static Allocator12* PassThroughCursor(Allocator12* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Grows capacity by half: count is the current capacity in 48-byte items, and the result is
	/// the larger of count + count/2 and required. Example: capacity 10 gives 15, so required 12
	/// yields 15 and required 20 yields 20.
	/// </summary>
	internal unsafe static uint GrowCapacity(Record12* records, uint required)
	{
		uint count = (uint)((long)(*(int*)((byte*)records + 8L) - *(int*)records) / 48L);
		uint half = count >> 1;
		// Comparing count with the limit minus half avoids overflow in count + half; past that
		// point only the required count is returned.
		if (count > 89478485u - half)
		{
			return required;
		}
		uint grown = half + count;
		uint result;
		if (grown >= required)
		{
			result = grown;
		}
		else
		{
			result = required;
		}
		return result;
	}

	internal unsafe static void RelocateItemsInPlace(Record12* records, Record* first, Record* last, Record* target)
	{
		Module1.UninitializedMove48(first, last, target, (Allocator48*)records);
	}

	internal unsafe static Record* RelocateItemsReturn(Record12* records, Record* first, Record* last, Record* target)
	{
		return Module1.UninitializedMove48(first, last, target, (Allocator48*)records);
	}

	/// <summary>
	/// 89478485 * 48 = 4294967280 is the largest 48-byte total that fits in 32 bits.
	/// </summary>
	internal unsafe static uint GetMaxItemCount48(Record12* records)
	{
		return 89478485u;
	}

	internal unsafe static Record* AllocateItems48(Allocator48* allocator, uint count)
	{
		uint byteCount = count * 48u;
		if (count > 89478485u)
		{
			byteCount = uint.MaxValue;
		}
		void* result;
		if (byteCount >= 4096u)
		{
			result = Module1.AllocateAlignedBlock(byteCount);
		}
		else if (byteCount != 0u)
		{
			result = (void*)Module1.AllocatePage(byteCount);
		}
		else
		{
			result = null;
		}
		return (Record*)result;
	}

	internal unsafe static Allocator48* PassThroughRelocate(Allocator48* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Equality test between a string header and a NUL-terminated string: the lengths must match
	/// first, then the bytes are compared one by one. Both less-than and greater-than are checked,
	/// so any differing byte returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualsCStringCore(SmallString* text, sbyte* other)
	{
		sbyte first = *other;
		sbyte* end = other;
		if (first != 0)
		{
			do
			{
				end++;
			}
			while (*end != 0);
		}
		int length = (int)((long)end - (long)other);
		sbyte* data = (sbyte*)text;
		// A capacity of 16 or more at offset 20 means the characters are on the heap and offset 0
		// holds their pointer; below 16 they are stored inline starting at offset 0.
		if (16u <= (uint)(*(int*)((byte*)text + 20L)))
		{
			data = (sbyte*)(*(int*)text);
		}
		uint size = (uint)(*(int*)((byte*)text + 16L));
		if ((int)size != length)
		{
			return false;
		}
		// Two empty strings match without any character being read.
		if (size == 0u)
		{
			return true;
		}
		byte left = *(byte*)data;
		byte right = (byte)first;
		if (left < right)
		{
			return false;
		}
		// offset is the distance from the C string to the header's data, so adding it to cursor
		// reads the matching header byte while only cursor advances.
		int offset = (int)((long)data - (long)other);
		uint remaining = size;
		sbyte* cursor = other;
		do
		{
			if (left > right)
			{
				return false;
			}
			// The last of the size bytes has matched, so the strings are equal. Example: size 3
			// passes three checks and returns here with remaining at 1.
			if (remaining == 1u)
			{
				return true;
			}
			remaining -= 1u;
			cursor++;
			left = *(byte*)((long)offset + (long)cursor);
			right = *(byte*)cursor;
		}
		while (left >= right);
		return false;
	}

	internal unsafe static BlockNine* PassThroughBlock(BlockNine* block)
	{
		return block;
	}

	internal unsafe static uint GetMaxItemCount48Limit(Allocator48* allocator)
	{
		return 89478485u;
	}

	internal unsafe static Allocator48* CastToItemView(Holder48* holder)
	{
		return (Allocator48*)holder;
	}

	internal unsafe static TreeHeader* CastToHeaderCursor(RangeOwner* owner)
	{
		return (TreeHeader*)owner;
	}

	internal unsafe static void RelocateItemsWithFlag(Record12* records, Record* first, Record* last, Record* target, CopyPolicy policy)
	{
		Module1.UninitializedMove48(first, last, target, (Allocator48*)records);
	}

	internal unsafe static WideBuffer.CharBufferEntry* PassThroughCharEntry(WideBuffer.CharBufferEntry* entry)
	{
		return entry;
	}

	internal unsafe static Handle10.NarrowBufferEntry* PassThroughNarrowEntry(Handle10.NarrowBufferEntry* entry)
	{
		return entry;
	}

	internal unsafe static Allocator48* CastToBufferItem(BufferBuilder* builder)
	{
		return (Allocator48*)builder;
	}

	internal unsafe static TreeHeader* CastToEntryHeader(Builder* builder)
	{
		return (TreeHeader*)builder;
	}

	/// <summary>
	/// Duplicates a NUL-terminated string: measures its length including the terminator, asks
	/// CallocBlock for that many single bytes, and copies byte by byte, terminator included.
	/// Example: a two-character source gives remaining 3.
	/// </summary>
	internal unsafe static sbyte* AppendText(sbyte* source, sbyte* limit, MemoryBlock* block)
	{
		sbyte* end = source;
		if (*source != 0)
		{
			do
			{
				end++;
			}
			while (*end != 0);
		}
		uint remaining = (uint)((long)end - (long)source + 1L);
		sbyte* copy = (sbyte*)Module1.CallocBlock(remaining, 1u);
		if (copy == null)
		{
			Module1.ResetState();
		}
		if (0u < remaining)
		{
			// offset maps each source byte to its place in copy, so one advancing pointer serves
			// both buffers.
			int offset = (int)((long)copy - (long)source);
			do
			{
				*(sbyte*)((long)offset + (long)source) = *source;
				remaining -= 1u;
				source++;
			}
			while (remaining > 0u);
		}
		return copy;
	}

	internal unsafe static Allocator* PassThroughSlot(Allocator* allocator)
	{
		return allocator;
	}

	internal unsafe static SlotHandle* InitSlotStorage(SlotHandle* handle, CopyTag tag, Allocator* allocator)
	{
		*(int*)handle = 0;
		*(int*)((byte*)handle + 4L) = 0;
		*(int*)((byte*)handle + 8L) = 0;
		return handle;
	}

	/// <summary>
	/// Reads the pointers stored in first and last and divides their byte distance by 16. Example:
	/// 0x1000 and 0x1030 give 3.
	/// </summary>
	internal unsafe static int CountElements16(ObjectSlot** first, ObjectSlot** last)
	{
		int byteCount = *(int*)last - *(int*)first;
		return byteCount >> 4;
	}

	internal unsafe static BaseRange* PassThroughHeader(BaseRange* range)
	{
		return range;
	}

	/// <summary>
	/// Clears both fields, then stores the node returned by AllocateHeadNode in the first; the
	/// second field stays 0.
	/// </summary>
	internal unsafe static RangeOwner* InitHeader(RangeOwner* owner, TreeHeader* header, BaseRange* range)
	{
		*(int*)owner = 0;
		*(int*)((byte*)owner + 4L) = 0;
		*(int*)owner = (int)Module1.AllocateHeadNode(owner);
		return owner;
	}

	internal unsafe static BlockNine* PassThroughBlockRange(BlockNine* block)
	{
		return block;
	}

	internal unsafe static void ResetSlotPointers(BaseRange* range, RangeStart** slot)
	{
	}

	/// <summary>
	/// Same destroy walk as DestroyElementRange16; the allocator and tag arguments do not change
	/// it.
	/// </summary>
	internal unsafe static void DestroyElementRangeWithFlag(ObjectSlot* first, ObjectSlot* last, Allocator* allocator, AllocatorTag tag)
	{
		if (first != last)
		{
			do
			{
				Module1.DestroyObjectSlot(first);
				first = (ObjectSlot*)((byte*)first + 16L);
			}
			while (first != last);
		}
	}

	internal unsafe static CharBuffer* PassThroughCharView(CharBuffer* buffer)
	{
		return buffer;
	}

	internal unsafe static sbyte** PassThroughTextCursor(sbyte** slot)
	{
		return slot;
	}

	/// <summary>
	/// Over-allocates by 35 bytes, rounds up to a 32-byte boundary and stores the raw AllocatePage
	/// pointer in the 4 bytes just before the aligned address, where it can be read back from
	/// aligned - 4. Rounding raw + 35 down to a multiple of 32 leaves between 4 and 35 bytes before
	/// the result, so the block still ends inside the padded request. Example: raw 0x1000 gives
	/// aligned 0x1020, with the raw pointer at 0x101C.
	/// </summary>
	internal unsafe static void* AllocateAlignedBlock(uint size)
	{
		uint padded = size + 35u;
		// If size + 35 wraps around, the request saturates to uint.MaxValue instead of asking for
		// a tiny block.
		if (padded <= size)
		{
			padded = uint.MaxValue;
		}
		uint raw = (uint)Module1.AllocatePage(padded);
		void* result;
		if (raw != 0u)
		{
			void* aligned = (void*)((raw + 35u) & 4294967264u);
			*(int*)((byte*)aligned - 4L) = (int)raw;
			result = aligned;
		}
		else
		{
			Module1.ClearErrorState();
			result = null;
		}
		return result;
	}

	internal unsafe static TreeHeader* PassThroughHeaderCursor(TreeHeader* header)
	{
		return header;
	}

	/// <summary>
	/// Same release walk over 12-byte records as DestroyRange12; the allocator and tag do not
	/// change it.
	/// </summary>
	internal unsafe static void DestroyRange12WithFlag(Record12* first, Record12* last, Allocator12* allocator, AllocatorTag tag)
	{
		if (first != last)
		{
			do
			{
				Module1.ReleaseRecord12(first);
				first = (Record12*)((byte*)first + 12L);
			}
			while (first != last);
		}
	}

	internal unsafe static void ValidateTextWithFlag(sbyte* first, sbyte* last, BlockNine* block, CopyPolicy policy)
	{
	}

	internal unsafe static char** PassThroughCharCursor(char** slot)
	{
		return slot;
	}

	internal unsafe static RangeStart** PassThroughSlotCursor(RangeStart** slot)
	{
		return slot;
	}

	internal unsafe static int CountItems48(Record** first, Record** last)
	{
		return (int)((long)(*(int*)last - *(int*)first) / 48L);
	}

	internal static uint GetItemBytes48(uint count)
	{
		uint byteCount = count * 48u;
		if (count > 89478485u)
		{
			byteCount = uint.MaxValue;
		}
		return byteCount;
	}

	/// <summary>
	/// Same byte-by-byte equality as EqualsCStringCore, but both lengths are given, so neither side
	/// needs a terminator and unequal lengths return false before any byte is read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualsTextSpan(sbyte* text, uint length, sbyte* other, uint otherLength)
	{
		if (length != otherLength)
		{
			return false;
		}
		if (length == 0u)
		{
			return true;
		}
		byte left = *(byte*)text;
		byte right = *(byte*)other;
		if (left < right)
		{
			return false;
		}
		int offset = (int)((long)text - (long)other);
		uint remaining = length;
		sbyte* cursor = other;
		do
		{
			if (left > right)
			{
				return false;
			}
			if (remaining == 1u)
			{
				return true;
			}
			remaining -= 1u;
			cursor++;
			left = *(byte*)((long)offset + (long)cursor);
			right = *(byte*)cursor;
		}
		while (left >= right);
		return false;
	}

	/// <summary>
	/// Clears only the first two 4-byte fields.
	/// </summary>
	internal unsafe static RangeView* ZeroNode(RangeView* view)
	{
		*(int*)view = 0;
		*(int*)((byte*)view + 4L) = 0;
		return view;
	}

	internal unsafe static uint GetHeaderCount(IntSource* source)
	{
		return (uint)(*(int*)((byte*)source + 4L));
	}

	internal unsafe static Descriptor* PassThroughDescriptor(Descriptor* descriptor, CopyPolicy* policy)
	{
		return descriptor;
	}

	internal unsafe static ObjectSlot* PassThroughElementView(ObjectSlot* slot)
	{
		return slot;
	}

	/// <summary>
	/// Same count as CountElements16; the comparer is not consulted.
	/// </summary>
	internal unsafe static int CountElements16Range(ObjectSlot** first, ObjectSlot** last, Comparer comparer)
	{
		int byteCount = *(int*)last - *(int*)first;
		return byteCount >> 4;
	}

	internal unsafe static ObjectSlot* PassThroughElementAt(ObjectSlot* slot, int index)
	{
		return slot;
	}

	internal unsafe static void SetElementPointer(ObjectSlot** target, ObjectSlot* value)
	{
		*(int*)target = (int)value;
	}

	internal unsafe static Builder* InitEntryStorage(Builder* builder, CopyTag tag, TreeHeader* header, CopyTag* sourceTag, BaseRange* range)
	{
		*(int*)builder = 0;
		*(int*)((byte*)builder + 4L) = 0;
		return builder;
	}

	internal unsafe static void DestroyElement16(Allocator* allocator, ObjectSlot* slot)
	{
		Module1.DestroyObjectSlot(slot);
	}

	internal unsafe static Record12* PassThroughRange12(Record12* records)
	{
		return records;
	}

	internal unsafe static void DestroyRange12Single(Allocator12* allocator, Record12* record)
	{
		Module1.ReleaseRecord12(record);
	}

	internal unsafe static Record* PassThroughItemView(Record* item)
	{
		return item;
	}

	internal unsafe static int CountItems48Range(Record** first, Record** last, Comparer comparer)
	{
		return (int)((long)(*(int*)last - *(int*)first) / 48L);
	}

	internal unsafe static Record* PassThroughItemAt(Record* item, int index)
	{
		return item;
	}

	internal unsafe static void SetItemPointer(Record** target, Record* value)
	{
		*(int*)target = (int)value;
	}

	/// <summary>
	/// Releases the record's contents, then passes its 12 bytes to CommitMemory only when bit 0 of
	/// flags is set; the same pointer is returned in both cases.
	/// </summary>
	internal unsafe static void* ReleaseRange12(Record12* record, uint flags)
	{
		Module1.ReleaseRecord12(record);
		if ((flags & 1u) != 0u)
		{
			Module1.CommitMemory(record, 12u);
		}
		return record;
	}

	/// <summary>
	/// Moves the start field up to the current end and returns it, making the tracked range empty,
	/// so a later cleanup over [start, end) has nothing to destroy.
	/// </summary>
	internal unsafe static Record* AdvanceItemPointer(RecordAppender* appender)
	{
		int current = *(int*)((byte*)appender + 4L);
		*(int*)appender = current;
		return (Record*)current;
	}

	/// <summary>
	/// Start and end both begin at first, so the range is empty, and the allocator is kept at
	/// offset 8; AppendItem moves the end 48 bytes per item.
	/// </summary>
	internal unsafe static RecordAppender* InitItemRange(RecordAppender* appender, Record* first, Allocator48* allocator)
	{
		*(int*)appender = (int)first;
		*(int*)((byte*)appender + 4L) = (int)first;
		*(int*)((byte*)appender + 8L) = (int)allocator;
		return appender;
	}

	internal unsafe static ObjectSlot* AdvanceElementPointer(SlotAppender* appender)
	{
		int current = *(int*)((byte*)appender + 4L);
		*(int*)appender = current;
		return (ObjectSlot*)current;
	}

	/// <summary>
	/// Destroys every element from the start field up to the end field, which is whatever
	/// AppendElement added since InitElementRange or the last AdvanceElementPointer.
	/// </summary>
	internal unsafe static void DestroyElements(SlotAppender* appender)
	{
		ObjectSlot* end = (ObjectSlot*)(*(int*)((byte*)appender + 4L));
		ObjectSlot* current = (ObjectSlot*)(*(int*)appender);
		if (current != end)
		{
			do
			{
				Module1.DestroyObjectSlot(current);
				current = (ObjectSlot*)((byte*)current + 16L);
			}
			while (current != end);
		}
	}

	internal unsafe static SlotAppender* InitElementRange(SlotAppender* appender, ObjectSlot* first, Allocator* allocator)
	{
		*(int*)appender = (int)first;
		*(int*)((byte*)appender + 4L) = (int)first;
		*(int*)((byte*)appender + 8L) = (int)allocator;
		return appender;
	}

	internal unsafe static Record* PassThroughItemHandle(Record* item)
	{
		return item;
	}

	/// <summary>
	/// Copies the element into the slot at the current end, then advances the end by 16; nothing
	/// checks capacity, so the target memory must already be allocated.
	/// </summary>
	internal unsafe static void AppendElement(SlotAppender* appender, ObjectSlot* element)
	{
		Module1.CopyObjectSlot((ObjectSlot*)(*(int*)((byte*)appender + 4L)), element);
		*(int*)((byte*)appender + 4L) = *(int*)((byte*)appender + 4L) + 16;
	}

	internal unsafe static CopyTag* PassThroughFlag(CopyTag* tag)
	{
		return tag;
	}

	internal unsafe static Builder2* InitEntryHandle(Builder2* builder, CopyTag tag, BaseRange* range)
	{
		*(int*)builder = 0;
		*(int*)((byte*)builder + 4L) = 0;
		return builder;
	}

	/// <summary>
	/// Forwards to AllocateTreeNode, treating the source as the owning header.
	/// </summary>
	internal unsafe static RangeStart* CreateHeaderView(IntSource* source, NodePointer* node, IntSource.Mode mode, AllocatorTag tag)
	{
		return Module1.AllocateTreeNode((RangeOwner*)source, node);
	}

	/// <summary>
	/// Copies the record to the current end and advances it by 48; as with AppendElement, the
	/// destination must already be allocated.
	/// </summary>
	internal unsafe static void AppendItem(RecordAppender* appender, Record* item)
	{
		Module1.CopyRecord((Record*)(*(int*)((byte*)appender + 4L)), item);
		*(int*)((byte*)appender + 4L) = *(int*)((byte*)appender + 4L) + 48;
	}

	internal unsafe static void AssignHeaderSlot(RangeOwner* owner, RangeStart* slot)
	{
		Module1.DestroyHeader56((BaseRange*)owner, slot);
	}

	internal unsafe static ObjectSlot* PassThroughElementHandle(ObjectSlot* slot)
	{
		return slot;
	}

	internal unsafe static void CopyElements16(Allocator* allocator, ObjectSlot* target, ObjectSlot* source)
	{
		Module1.CopyObjectSlot(target, source);
	}

	internal unsafe static NodePointer* PassThroughViewHandle(NodePointer* node)
	{
		return node;
	}

	internal unsafe static Record* PassThroughItemCursor(Record* item)
	{
		return item;
	}

	internal unsafe static void RelocateItemsAlt(Allocator48* allocator, Record* target, Record* source)
	{
		Module1.CopyRecord(target, source);
	}

	internal unsafe static void CopyEmpty(Header* target, Header* source)
	{
	}

	internal unsafe static Handle* PassThroughFlagView(Handle* handle)
	{
		return handle;
	}

	/// <summary>
	/// Marks the slot with tag 5, the value IsElementInitialized tests for, and stores at offset 8
	/// a pointer to a new 24-byte string built from value; if AllocatePage returns null, the stored
	/// pointer is null.
	/// </summary>
	internal unsafe static ObjectSlot* InitElementWithText(ObjectSlot* slot, sbyte* value)
	{
		*(int*)slot = 5;
		SmallString* storage = (SmallString*)Module1.AllocatePage(24u);
		bool constructed = false;
		SmallString* text;
		try
		{
			if (storage != null)
			{
				text = Module1.ConstructSmallString(storage, value);
			}
			else
			{
				text = null;
			}
			// constructed becomes true only after ConstructSmallString returns, so the finally
			// block hands the 24 bytes to CommitMemory only when construction threw; the exception
			// then propagates and offset 8 is never written.
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.CommitMemory(storage, 24u);
			}
		}
		*(int*)((byte*)slot + 8L) = (int)text;
		return slot;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsElementInitialized(ObjectSlot* slot)
	{
		// True only when the tag at offset 0 equals 5, the value InitElementWithText writes.
		return (byte)((*(int*)slot == 5) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Reads the string pointer that InitElementWithText stored at offset 8; it is null if that
	/// allocation returned null.
	/// </summary>
	internal unsafe static SmallString* GetElementText(ObjectSlot* slot)
	{
		return (SmallString*)(*(int*)((byte*)slot + 8L));
	}

	/// <summary>
	/// Zeroes the three floats and the integer tag of a 16-byte vector item.
	/// </summary>
	internal unsafe static Item16* ResetVector4(Item16* item)
	{
		*(float*)((byte*)item + 8L) = 0f;
		*(float*)((byte*)item + 4L) = 0f;
		*(float*)item = 0f;
		*(int*)((byte*)item + 12L) = 0;
		return item;
	}

	[SpecialName]
	internal unsafe static Item16* CopyVector4(Item16* target, Item16* source)
	{
		// Delegates to AssignVector4, so copying onto itself does nothing, and returns target for
		// chaining.
		Module1.AssignVector4(target, source);
		return target;
	}

	/// <summary>
	/// Layout: x, y and z as floats at offsets 0, 4 and 8, and the anatomy value as an int at
	/// offset 12.
	/// </summary>
	internal unsafe static Item16* InitAnatomyVector(Item16* item, float x, float y, float z, Anatomy.AnatomyName anatomy)
	{
		*(float*)item = x;
		*(float*)((byte*)item + 4L) = y;
		*(float*)((byte*)item + 8L) = z;
		*(int*)((byte*)item + 12L) = (int)anatomy;
		return item;
	}

	internal unsafe static Item16* AssignVector4(Item16* target, Item16* source)
	{
		Item16* result;
		// Self-assignment returns at once without copying.
		if (target == source)
		{
			result = target;
		}
		else
		{
			*(float*)target = *(float*)source;
			*(float*)((byte*)target + 4L) = *(float*)((byte*)source + 4L);
			*(float*)((byte*)target + 8L) = *(float*)((byte*)source + 8L);
			*(int*)((byte*)target + 12L) = *(int*)((byte*)source + 12L);
			result = target;
		}
		return result;
	}

	/// <summary>
	/// Writes out the records: a marker int, the float 1, the used count of 12-byte records (offset
	/// 4 minus offset 0, over 12), each record through WriteRecord12, then the same marker again. A
	/// failed record write stops the output and returns false, so no closing marker follows.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ValidateAllRanges(HeaderVector* headers, ByteBuffer* writer)
	{
		Module1.WriteInt32(159843122, writer);
		Module1.WriteSingle(1f, writer);
		Module1.WriteInt32((*(int*)((byte*)headers + 4L) - *(int*)headers) / 12, writer);
		uint index = 0u;
		int first = *(int*)headers;
		if (0u < (uint)((*(int*)((byte*)headers + 4L) - first) / 12))
		{
			int offset = 0;
			do
			{
				if (!Module1.WriteRecord12((Record12*)(offset + first), writer))
				{
					return false;
				}
				index += 1u;
				offset += 12;
				// The start pointer is reread after each write, and the loop bound is recomputed
				// from it.
				first = *(int*)headers;
			}
			while (index < (uint)((*(int*)((byte*)headers + 4L) - first) / 12));
		}
		Module1.WriteInt32(159843122, writer);
		return true;
	}

	/// <summary>
	/// Address of element index: start pointer plus index * 16, with no check against the used end.
	/// </summary>
	internal unsafe static Item16* GetElementAt16(Vector16* vector, uint index)
	{
		return (Item16*)((int)(index * 16u) + *(int*)vector);
	}

	/// <summary>
	/// Used count, from the end field at offset 4 rather than the storage end at offset 8.
	/// </summary>
	internal unsafe static uint GetElementCount16Used(Vector16* vector)
	{
		return (uint)(*(int*)((byte*)vector + 4L) - *(int*)vector >> 4);
	}

	/// <summary>
	/// Empties the vector by moving the used end back to the start; the storage stays and no
	/// per-element cleanup runs.
	/// </summary>
	internal unsafe static void ClearElementEnd(Vector16* vector)
	{
		*(int*)((byte*)vector + 4L) = *(int*)vector;
	}

	/// <summary>
	/// Acts only when count exceeds capacity; counts above 268435455 reach ThrowLengthError before
	/// ReallocateElements16 is asked for storage.
	/// </summary>
	internal unsafe static void ReserveElements16(Vector16* vector, uint count)
	{
		if (count > (uint)(*(int*)((byte*)vector + 8L) - *(int*)vector >> 4))
		{
			if (count > 268435455u)
			{
				Module1.ThrowLengthError();
			}
			Module1.ReallocateElements16(vector, count);
		}
	}

	internal unsafe static void AddVector4(Vector16* vector, Item16* item)
	{
		Module1.AddVector4Slot(vector, item);
	}

	/// <summary>
	/// Appends in place when the used end has not reached the storage end, bumping the end by 16;
	/// otherwise GrowAndInsertVector4 receives the end position to insert at.
	/// </summary>
	internal unsafe static void AddVector4Slot(Vector16* vector, Item16* item)
	{
		uint end = (uint)(*(int*)((byte*)vector + 4L));
		int hasRoom;
		if (*(int*)((byte*)vector + 8L) == (int)end)
		{
			hasRoom = 0;
		}
		else
		{
			hasRoom = 1;
		}
		if ((byte)hasRoom != 0)
		{
			Module1.AssignVector4((Item16*)end, item);
			*(int*)((byte*)vector + 4L) = *(int*)((byte*)vector + 4L) + 16;
		}
		else
		{
			Module1.GrowAndInsertVector4(vector, (Item16*)end, item);
		}
	}

	/// <summary>
	/// Writes at the used end without a capacity check, so room must already exist, for example
	/// after ReserveElements16.
	/// </summary>
	internal unsafe static void AppendVector4(Vector16* vector, Item16* item)
	{
		Module1.AssignVector4((Item16*)(*(int*)((byte*)vector + 4L)), item);
		*(int*)((byte*)vector + 4L) = *(int*)((byte*)vector + 4L) + 16;
	}

	/// <summary>
	/// Returns the address 16 bytes past the pointer stored at offset 0 of target.
	/// </summary>
	internal unsafe static NodePointer* GetElementAddress(IntTarget* target)
	{
		return (NodePointer*)(*(int*)target + 16);
	}

	/// <summary>
	/// Same sequence as InitHeader: clear both fields, then store AllocateHeadNode's node in the
	/// first.
	/// </summary>
	internal unsafe static ZeroHeader* InitHeaderZero(ZeroHeader* header)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4L) = 0;
		*(int*)header = (int)Module1.AllocateHeadNode((RangeOwner*)header);
		return header;
	}

	/// <summary>
	/// Address of record index: start plus index * 12, with no range check.
	/// </summary>
	internal unsafe static Record12* GetRange12At(HeaderVector* headers, uint index)
	{
		return (Record12*)((int)(index * 12u) + *(int*)headers);
	}
}
