/*
 * Static helpers that treat several native structures as raw memory, reading and writing their
 * fields at fixed byte offsets with pointers held in 4-byte slots. The element allocators turn a
 * count into a byte size and clamp it to uint.MaxValue when the multiplication would overflow.
 * They return null for zero and send small and large requests down different paths, while the
 * matching Free helpers pass the same per-element size back. Two lower-bound searches walk binary
 * trees keyed by a short or by a pointer value, and the growth helpers propose one and a half
 * times the old capacity. A character buffer keeps short contents inline and longer ones behind a
 * pointer; the remaining members zero headers, copy byte ranges, or reach vector, position and
 * weight fields.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static unsafe ItemCore* FirstItemCore(MemoryBlock* @this)
	{
		return a(@this, 0, null);
	}

	internal static unsafe MemoryBlockRef* ResetMemoryBlockRef(MemoryBlockRef* @this)
	{
		b((ArrayHeader*)@this);
		return @this;
	}

	/// <summary>
	/// Stores z in the first four bytes of this as a 32-bit value; pn is not read.
	/// </summary>
	internal static unsafe RawPointer* SetRawPointer(RawPointer* @this, EntryRef2* z, NodeHandleBase* pn)
	{
		*(int*)@this = (int)z;
		return @this;
	}

	/// <summary>
	/// Turns n entries of 20 bytes into a byte count. When n exceeds 214748364, the largest count
	/// whose product still fits in a uint, the size is pinned to uint.MaxValue instead of wrapping,
	/// so a huge request cannot shrink into a small one; that clamped size takes the
	/// AllocateAligned path. A nonzero size under 4096 goes to due and zero yields null. For
	/// example n = 100 gives 2000 bytes through due, and n = 300 gives 6000 bytes through
	/// AllocateAligned.
	/// </summary>
	internal static unsafe EntryRef2* AllocateChainEntries(ChainCore* @this, uint n)
	{
		uint num = n * 20u;
		if (n > 214748364)
		{
			num = uint.MaxValue;
		}
		else if (num < 4096u)
		{
			if (num != 0)
			{
				return (EntryRef2*)due(num);
			}
			return null;
		}
		return (EntryRef2*)AllocateAligned(num);
	}

	/// <summary>
	/// Same scheme as AllocateChainEntries with 24-byte elements; 178956970 is the largest n for
	/// which n * 24 fits in a uint, and n = 170 gives 4080 bytes, still under the 4096 split.
	/// </summary>
	internal static unsafe LinkRef* AllocateLinks(NodeBuffer2* @this, uint n)
	{
		uint num = n * 24u;
		if (n > 178956970)
		{
			num = uint.MaxValue;
		}
		else if (num < 4096u)
		{
			if (num != 0)
			{
				return (LinkRef*)due(num);
			}
			return null;
		}
		return (LinkRef*)AllocateAligned(num);
	}

	internal static unsafe ListBuffer* BufferViewAsList(BufferView* @this)
	{
		return (ListBuffer*)@this;
	}

	/// <summary>
	/// Same 24-byte sizing as AllocateLinks, typed as EntryPtr; n = 171 gives 4104 bytes and so
	/// goes to AllocateAligned.
	/// </summary>
	internal static unsafe EntryPtr* AllocateEntryPtrs(NodeListBuffer* z, uint n)
	{
		uint num = n * 24u;
		if (n > 178956970)
		{
			num = uint.MaxValue;
		}
		else if (num < 4096u)
		{
			if (num != 0)
			{
				return (EntryPtr*)due(num);
			}
			return null;
		}
		return (EntryPtr*)AllocateAligned(num);
	}

	/// <summary>
	/// 32-byte elements with the cutoff at 134217727. For n = 127 the 4064 bytes go through due,
	/// while n = 128 gives exactly 4096 and takes the AllocateAligned path, because the small
	/// branch needs a size strictly below 4096.
	/// </summary>
	internal static unsafe ItemCore* AllocateItemCores(ListBuffer* z, uint n)
	{
		uint num = n * 32u;
		if (n > 134217727)
		{
			num = uint.MaxValue;
		}
		else if (num < 4096u)
		{
			if (num != 0)
			{
				return (ItemCore*)due(num);
			}
			return null;
		}
		return (ItemCore*)AllocateAligned(num);
	}

	/// <summary>
	/// Writes the short key into the first two bytes and the pointer, stored as 32 bits, at offset
	/// 4; bytes 2 and 3 are left as they were.
	/// </summary>
	internal static unsafe IndexPair* SetIndexPair(IndexPair* @this, short* w, ElementRef2** pn)
	{
		*(short*)@this = *w;
		*(int*)((IntPtr)@this + 4) = (int)(*pn);
		return @this;
	}

	/// <summary>
	/// Passes the pair to a with false and a default Flag, then hands back r itself rather than any
	/// value computed here.
	/// </summary>
	internal static unsafe TreeNodeRef* InsertIndexPair(LinkTable* @this, TreeNodeRef* r, IndexPair* kv)
	{
		Flag m = default(Flag);
		a(@this, r, false, kv, m);
		return r;
	}

	internal static unsafe IndexPair* SetIndexPairAlt(IndexPair* @this, short* w, ElementRef2** pn)
	{
		*(short*)@this = *w;
		*(int*)((IntPtr)@this + 4) = (int)(*pn);
		return @this;
	}

	/// <summary>
	/// Packs two shorts side by side, the first at offset 0 and the second at offset 2, filling all
	/// four bytes.
	/// </summary>
	internal static unsafe ShortRef* SetShortPair(ShortRef* @this, short* w, short* v2)
	{
		*(short*)@this = *w;
		*(short*)((IntPtr)@this + 2) = *v2;
		return @this;
	}

	internal static unsafe ow* InsertShortPair(QueueHandle2* @this, ow* r, ShortRef* kv)
	{
		Flag m = default(Flag);
		a(@this, r, false, kv, m);
		return r;
	}

	/// <summary>
	/// Reverse of the SetIndexPair layout: the pointer occupies offset 0 and the short sits at
	/// offset 4.
	/// </summary>
	internal static unsafe IntRef* SetIntRef(IntRef* @this, ElementRef2** pn, short* w)
	{
		*(int*)@this = (int)(*pn);
		*(short*)((IntPtr)@this + 4) = *w;
		return @this;
	}

	internal static unsafe ox* InsertIntRef(ListCore* @this, ox* r, IntRef* pksn_prod)
	{
		Flag m = default(Flag);
		a(@this, r, false, pksn_prod, m);
		return r;
	}

	/// <summary>
	/// Returns its argument unchanged, like the other Identity helpers in this class.
	/// </summary>
	internal static unsafe HeaderCore* IdentityHeaderCore(HeaderCore* @this)
	{
		return @this;
	}

	internal static unsafe CursorRef* IdentityCursorRef(CursorRef* @this)
	{
		return @this;
	}

	internal static unsafe ByteCursor* IdentityByteCursor(ByteCursor* @this)
	{
		return @this;
	}

	internal static unsafe ByteCursor* IdentityByteCursorAlt(ByteCursor* @this)
	{
		return @this;
	}

	internal static unsafe EntryRef* IdentityEntryRef(EntryRef* @this)
	{
		return @this;
	}

	internal static unsafe ElementRef2* IdentityElementA(ElementRef2* @this)
	{
		return @this;
	}

	internal static unsafe ElementRef2* IdentityElementB(ElementRef2* @this)
	{
		return @this;
	}

	internal static unsafe ElementRef2* IdentityElementC(ElementRef2* @this)
	{
		return @this;
	}

	internal static unsafe void ConstructElement(MapRef* @this, ElementRef2* z, ElementRef2* f)
	{
		b(z, f);
	}

	internal static unsafe ElementRef2* IdentityElementD(ElementRef2* @this)
	{
		return @this;
	}

	internal static unsafe void ConstructElementAlt(MapRef* @this, ElementRef2* z, ElementRef2* f)
	{
		b(z, f);
	}

	internal static unsafe sbyte* IdentityBytes(sbyte* @this)
	{
		return @this;
	}

	internal static unsafe void CopyByte(ByteRef* a, sbyte* b, sbyte* c)
	{
		*b = *c;
	}

	internal static unsafe sbyte* IdentityBytesAlt(sbyte* @this)
	{
		return @this;
	}

	internal static unsafe void CopyByteAlt(ByteRef* a, sbyte* b, sbyte* c)
	{
		*b = *c;
	}

	/// <summary>
	/// Zeroes the first three 32-bit words, twelve bytes in all; the ByteRef argument is not read.
	/// </summary>
	internal static unsafe FnMap* InitFnMap(FnMap* @this, ByteRef* a)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		*(int*)((IntPtr)@this + 8) = 0;
		return @this;
	}

	internal static unsafe IntRef* IdentityIntRefC(IntRef* @this)
	{
		return @this;
	}

	internal static unsafe BlockRef* IdentityBlockRefB(BlockRef* @this)
	{
		return @this;
	}

	internal static unsafe IndexPair* IdentityIndexPairC(IndexPair* @this)
	{
		return @this;
	}

	internal static unsafe ShortRef* IdentityShortRefC(ShortRef* @this)
	{
		return @this;
	}

	internal static unsafe void NoOpChainShort(ChainCore* @this, ShortRef* c)
	{
	}

	/// <summary>
	/// Releases through a with the 20-byte size that AllocateChainEntries uses per entry, so each
	/// kind of block goes back through the helper for its own element size.
	/// </summary>
	internal static unsafe void FreeChainEntry(ChainCore* @this, EntryRef2* z)
	{
		a((void*)z, 20u);
	}

	internal static unsafe void NoOpNodeIndexPair(NodeBuffer2* @this, IndexPair* c)
	{
	}

	/// <summary>
	/// Releases with 24 bytes, the per-element size of AllocateLinks.
	/// </summary>
	internal static unsafe void FreeLink(NodeBuffer2* @this, LinkRef* z)
	{
		a((void*)z, 24u);
	}

	/// <summary>
	/// Finds the first node whose short key at offset 16 is not less than *w. The header comes from
	/// the table's first word and the root from the header's word at offset 4; a nonzero byte at
	/// offset 13 marks a node that ends the walk. A smaller key moves right through offset 8;
	/// otherwise the node becomes the candidate and the walk moves left through offset 0. With no
	/// qualifying key the header itself is returned, which callers can compare against. With keys
	/// 3, 7 and 9, a search for 7 returns the 7 node and a search for 10 returns the header.
	/// </summary>
	internal static unsafe LinkRef* LowerBoundShort(LinkTable* @this, short* w)
	{
		LinkRef* ptr = (LinkRef*)(*(int*)@this);
		LinkRef* ptr2 = (LinkRef*)(*(int*)((IntPtr)ptr + 4));
		// When the root slot already carries the end marker the tree is empty, the loop is skipped
		// and the header is returned.
		if (*(sbyte*)((IntPtr)ptr2 + 13) == 0)
		{
			short num = *w;
			do
			{
				if (*(short*)((IntPtr)ptr2 + 16) < num)
				{
					ptr2 = (LinkRef*)(*(int*)((IntPtr)ptr2 + 8));
					continue;
				}
				ptr = ptr2;
				ptr2 = (LinkRef*)(*(int*)ptr2);
			}
			while (*(sbyte*)((IntPtr)ptr2 + 13) == 0);
		}
		return ptr;
	}

	/// <summary>
	/// Zeroes the first three 32-bit words; the tag value is not read.
	/// </summary>
	internal static unsafe IndexHandle* InitIndexHandle(IndexHandle* @this, InitTag a)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		*(int*)((IntPtr)@this + 8) = 0;
		return @this;
	}

	internal static unsafe void NoOpListIntRef(NodeListBuffer* @this, IntRef* c)
	{
	}

	/// <summary>
	/// Releases with 24 bytes, the per-element size of AllocateEntryPtrs.
	/// </summary>
	internal static unsafe void FreeEntryPtr(NodeListBuffer* @this, EntryPtr* z)
	{
		a((void*)z, 24u);
	}

	/// <summary>
	/// Same lower-bound walk as LowerBoundShort, but the key at offset 16 is a 32-bit pointer value
	/// compared as unsigned, so addresses with the top bit set sort above smaller ones rather than
	/// as negative numbers.
	/// </summary>
	internal static unsafe EntryPtr* LowerBoundElement(ListCore* @this, ElementRef2** pn)
	{
		EntryPtr* ptr = (EntryPtr*)(*(int*)@this);
		EntryPtr* ptr2 = (EntryPtr*)(*(int*)((IntPtr)ptr + 4));
		if (*(sbyte*)((IntPtr)ptr2 + 13) == 0)
		{
			uint num = (uint)(*(int*)pn);
			do
			{
				if ((uint)(*(int*)((IntPtr)ptr2 + 16)) < num)
				{
					ptr2 = (EntryPtr*)(*(int*)((IntPtr)ptr2 + 8));
					continue;
				}
				ptr = ptr2;
				ptr2 = (EntryPtr*)(*(int*)ptr2);
			}
			while (*(sbyte*)((IntPtr)ptr2 + 13) == 0);
		}
		return ptr;
	}

	internal static unsafe Allocation* InitAllocation(Allocation* @this, Allocator3 a, ControlPtr* _3, InitTag* newK)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		return @this;
	}

	internal static unsafe NodeHandleBase* IdentityNodeHandle(NodeHandleBase* @this)
	{
		return @this;
	}

	internal static unsafe PageRef* InitPageRef(PageRef* @this, Allocator3 a, ControlPtr* _3, InitTag* newK)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		return @this;
	}

	internal static unsafe short* IndexPairShort(IndexPair* @this)
	{
		return (short*)@this;
	}

	internal static unsafe HeapBuffer* InitHeapBuffer(HeapBuffer* @this, Allocator3 a, EntryCompare* _3, InitTag* newK)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		return @this;
	}

	internal static unsafe ElementRef2** IntRefElement(IntRef* @this)
	{
		return (ElementRef2**)@this;
	}

	/// <summary>
	/// Byte size for n 28-byte elements, pinned to uint.MaxValue once n passes 153391689, the
	/// largest count whose product fits. Unlike the allocators, it allocates nothing and keeps zero
	/// as zero.
	/// </summary>
	internal static uint ElementByteSize28(uint n)
	{
		uint num = n * 28u;
		uint result;
		if (n <= 153391689)
		{
			result = num;
		}
		else
		{
			result = uint.MaxValue;
		}
		return result;
	}

	/// <summary>
	/// Releases with 32 bytes, the per-element size of AllocateItemCores.
	/// </summary>
	internal static unsafe void FreeItemCore(ListBuffer* @this, ItemCore* z)
	{
		a((void*)z, 32u);
	}

	internal static unsafe BufferView* InitBufferView(BufferView* @this, InitTag a)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		return @this;
	}

	/// <summary>
	/// Each argument holds an address in its first word, and the byte distance is divided by the
	/// 28-byte element size, so addresses 280 bytes apart give 10. The result is negative when nk2
	/// precedes nk1.
	/// </summary>
	internal static unsafe int CountElements(ElementRef2** nk1, ElementRef2** nk2)
	{
		return (*(int*)nk2 - *(int*)nk1) / 28;
	}

	internal static unsafe EntryRef2** IdentityEntryRef2PtrB(EntryRef2** @this)
	{
		return @this;
	}

	/// <summary>
	/// Overwrites the 32-bit link held in prev_node with the one in from; from itself is not
	/// changed.
	/// </summary>
	internal static unsafe void CopyEntryRef2Ptr(ChainCore* @this, EntryRef2** prev_node, EntryRef2** from)
	{
		*(int*)prev_node = *(int*)from;
	}

	internal static unsafe LinkRef** IdentityLinkPtrB(LinkRef** @this)
	{
		return @this;
	}

	internal static unsafe void CopyLinkPtr(NodeBuffer2* @this, LinkRef** prev_node, LinkRef** from)
	{
		*(int*)prev_node = *(int*)from;
	}

	internal static unsafe BlockRef* IdentityBlockRefAlt(BlockRef* @this)
	{
		return @this;
	}

	internal static unsafe EntryPtr** IdentityEntryPtrPtrB(EntryPtr** @this)
	{
		return @this;
	}

	internal static unsafe void CopyEntryPtrPtr(NodeListBuffer* @this, EntryPtr** prev_node, EntryPtr** from)
	{
		*(int*)prev_node = *(int*)from;
	}

	/// <summary>
	/// Same clamp as ElementByteSize28 for 20-byte elements, matching the cutoff in
	/// AllocateChainEntries.
	/// </summary>
	internal static uint ElementByteSize20(uint n)
	{
		uint num = n * 20u;
		uint result;
		if (n <= 214748364)
		{
			result = num;
		}
		else
		{
			result = uint.MaxValue;
		}
		return result;
	}

	/// <summary>
	/// Same clamp for 24-byte elements, matching AllocateLinks and AllocateEntryPtrs.
	/// </summary>
	internal static uint ElementByteSize24(uint n)
	{
		uint num = n * 24u;
		uint result;
		if (n <= 178956970)
		{
			result = num;
		}
		else
		{
			result = uint.MaxValue;
		}
		return result;
	}

	internal static unsafe ItemCore** IdentityItemCorePtrB(ItemCore** @this)
	{
		return @this;
	}

	internal static unsafe void CopyItemCorePtr(ListBuffer* @this, ItemCore** prev_node, ItemCore** from)
	{
		*(int*)prev_node = *(int*)from;
	}

	/// <summary>
	/// Same clamp for 32-byte elements, matching AllocateItemCores.
	/// </summary>
	internal static uint ElementByteSize32(uint n)
	{
		uint num = n * 32u;
		uint result;
		if (n <= 134217727)
		{
			result = num;
		}
		else
		{
			result = uint.MaxValue;
		}
		return result;
	}

	internal static unsafe CursorRef* LinkHandleAsCursor(LinkHandle* @this)
	{
		return (CursorRef*)@this;
	}

	/// <summary>
	/// Signed comparison of two shorts, the same ordering LowerBoundShort applies to keys at offset
	/// 16.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LinkTableShortLess(LinkTable* @this, short* w, short* v2)
	{
		short result = *w;
		return result < *v2;
	}

	internal static unsafe ByteCursor* ClearByteCursor(ByteCursor* @this)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		return @this;
	}

	internal static unsafe ListBuffer* IdentityListBuffer(ListBuffer* @this)
	{
		return @this;
	}

	internal static unsafe CounterRef* InitCounterRef(CounterRef* @this)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		*(int*)((IntPtr)@this + 8) = 0;
		return @this;
	}

	/// <summary>
	/// Compares the pointer values as unsigned 32-bit numbers, matching the order LowerBoundElement
	/// walks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListCoreElementLess(ListCore* @this, ElementRef2** pn, ElementRef2** pv)
	{
		uint result = (uint)(*(int*)pn);
		return result < (uint)(*(int*)pv);
	}

	/// <summary>
	/// Stores the map's base word plus n in result; n is a byte offset and is not scaled, so base
	/// 1000 with n = 12 gives 1012.
	/// </summary>
	internal static unsafe ByteSpan* FnMapOffset(FnMap* @this, ByteSpan* result, uint n)
	{
		*(int*)result = *(int*)@this + (int)n;
		return result;
	}

	internal static unsafe ByteSpan* FnMapSet(FnMap* @this, ByteSpan* result, sbyte* t)
	{
		*(int*)result = (int)t;
		return result;
	}

	/// <summary>
	/// Capacity in elements is the distance from the start word to the capacity-end word at offset
	/// 8, divided by 28. The proposal is one and a half times that. If it would pass 153391689,
	/// minimum_capacity is returned; otherwise the larger of the proposal and minimum_capacity
	/// wins. A capacity of 10 proposes 15, so a minimum of 12 yields 15 and a minimum of 20 yields
	/// 20.
	/// </summary>
	internal static unsafe uint ComputeTreeListGrowth(AqTreeList* @this, uint minimum_capacity)
	{
		uint num = (uint)((*(int*)((IntPtr)@this + 8) - *(int*)@this) / 28);
		uint num2 = num >> 1;
		// Written as a subtraction so the limit check cannot itself overflow.
		if (num > 153391689 - num2)
		{
			return minimum_capacity;
		}
		uint num3 = num2 + num;
		uint result;
		if (num3 < minimum_capacity)
		{
			result = minimum_capacity;
		}
		else
		{
			result = num3;
		}
		return result;
	}

	internal static unsafe ElementRef2* CopyTreeListRange(AqTreeList* @this, ElementRef2* first, ElementRef2* last, ElementRef2* dest)
	{
		return a(first, last, dest, (MapRef*)@this);
	}

	internal static unsafe MapRef* IdentityMapRef(MapRef* @this)
	{
		return @this;
	}

	/// <summary>
	/// Same policy measured in bytes with int.MaxValue as the ceiling. A 100-byte capacity proposes
	/// 150, while an empty buffer proposes 0, so minimum_capacity decides.
	/// </summary>
	internal static unsafe uint ComputeByteBufferGrowth(ByteBuffer* @this, uint minimum_capacity)
	{
		uint num = (uint)(*(int*)((IntPtr)@this + 8) - *(int*)@this);
		uint num2 = num >> 1;
		if (num > 2147483647 - num2)
		{
			return minimum_capacity;
		}
		uint num3 = num2 + num;
		uint result;
		if (num3 < minimum_capacity)
		{
			result = minimum_capacity;
		}
		else
		{
			result = num3;
		}
		return result;
	}

	internal static unsafe sbyte* CopyByteBufferBackward(ByteBuffer* @this, sbyte* first, sbyte* last, sbyte* dest)
	{
		return b(first, last, dest, (ByteRef*)@this);
	}

	/// <summary>
	/// Reinterprets the same address as another structure type; no data moves, and the following As
	/// helpers work the same way.
	/// </summary>
	internal static unsafe PageHandle* PageRefAsHandle(PageRef* @this)
	{
		return (PageHandle*)@this;
	}

	internal static unsafe CursorRef* PageHandleAsCursor(PageHandle* @this)
	{
		return (CursorRef*)@this;
	}

	internal static unsafe ControlPtr* LinkHandleAsControl(LinkHandle* @this)
	{
		return (ControlPtr*)@this;
	}

	/// <summary>
	/// Fixed limit equal to the 32-byte cutoff used by AllocateItemCores and ElementByteSize32.
	/// </summary>
	internal static unsafe uint MaxTreeCount(CountRef2* @this)
	{
		return 134217727u;
	}

	internal static unsafe EntryCompare* ListRefAsCompare(ListRef* @this)
	{
		return (EntryCompare*)@this;
	}

	internal static unsafe ControlPtr* PageRefAsControlPtr(PageRef* @this)
	{
		return (ControlPtr*)@this;
	}

	internal static unsafe uint MaxListBufferCount(ListBuffer* @this)
	{
		return 134217727u;
	}

	internal static unsafe ListBuffer* MemoryBlockAsList(MemoryBlock* @this)
	{
		return (ListBuffer*)@this;
	}

	internal static unsafe EntryCompare* HeapBufferAsCompare(HeapBuffer* @this)
	{
		return (EntryCompare*)@this;
	}

	internal static unsafe ListBuffer* BufferViewAsListAlt(BufferView* @this)
	{
		return (ListBuffer*)@this;
	}

	/// <summary>
	/// Copies y into x in two steps: the CountRef2 part at offset 20 goes to a first, then the
	/// element through the NodeRef overload of a. The null tests keep a null element null instead
	/// of turning it into address 20, and x is returned for chaining.
	/// </summary>
	internal static unsafe ElementRef2* CopyElementRef(ElementRef2* x, ElementRef2* y)
	{
		CountRef2* ptr = ((y == null) ? null : ((CountRef2*)((IntPtr)y + 20)));
		CountRef2* ptr2 = ((x == null) ? null : ((CountRef2*)((IntPtr)x + 20)));
		a(ptr2, ptr);
		a((NodeRef*)x, y);
		return x;
	}

	internal static unsafe short* IdentityShortB(short* @this)
	{
		return @this;
	}

	internal static unsafe ElementRef2** IdentityElementPtrB(ElementRef2** @this)
	{
		return @this;
	}

	internal static unsafe IndexPair* IdentityIndexPairB(IndexPair* @this)
	{
		return @this;
	}

	internal static unsafe short* IdentityShortA(short* @this)
	{
		return @this;
	}

	internal static unsafe ElementRef2** IdentityElementPtrA(ElementRef2** @this)
	{
		return @this;
	}

	internal static unsafe ShortRef* IdentityShortRefB(ShortRef* @this)
	{
		return @this;
	}

	internal static unsafe ElementRef2** IdentityElementPtrC(ElementRef2** @this)
	{
		return @this;
	}

	internal static unsafe IntRef* IdentityIntRefB(IntRef* @this)
	{
		return @this;
	}

	internal static unsafe BlockRef* IdentityBlockRefA(BlockRef* @this)
	{
		return @this;
	}

	/// <summary>
	/// For a copy that must end at dest, the range length is subtracted from dest to find where
	/// writing starts. That start, first and the length go to a. With first..last spanning 8 bytes
	/// and dest at 108, writing begins at 100.
	/// </summary>
	internal static unsafe sbyte* MoveBytesBackward(sbyte* first, sbyte* last, sbyte* dest)
	{
		uint num = (uint)(last - first);
		return (sbyte*)a((void*)(dest - num), (void*)first, num);
	}

	internal static unsafe ByteRangeRef* InitByteRangeRef(ByteRangeRef* @this, Allocator3 a, ByteRef* _3)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		*(int*)((IntPtr)@this + 8) = 0;
		return @this;
	}

	internal static unsafe void NoOpChainEntryPtr(ChainCore* @this, EntryRef2** c)
	{
	}

	internal static unsafe void NoOpLinkPtr(NodeBuffer2* @this, LinkRef** c)
	{
	}

	internal static unsafe void NoOpEntryPtrPtr(NodeListBuffer* @this, EntryPtr** c)
	{
	}

	internal static unsafe ControlPtr* IdentityControlPtr(ControlPtr* @this)
	{
		return @this;
	}

	internal static unsafe BlockBuffer* InitBlockBuffer(BlockBuffer* @this, InitTag a)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		return @this;
	}

	internal static unsafe PageHandle* InitPageHandle(PageHandle* @this, InitTag a)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		return @this;
	}

	internal static unsafe EntryCompare* IdentityEntryCompare(EntryCompare* @this)
	{
		return @this;
	}

	internal static unsafe ListCursor* InitListCursor(ListCursor* @this, InitTag a)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		return @this;
	}

	internal static unsafe void NoOpItemCorePtr(ListBuffer* @this, ItemCore** c)
	{
	}

	internal static unsafe ElementRef2* IdentityElementE(ElementRef2* @this)
	{
		return @this;
	}

	/// <summary>
	/// Same element count as CountElements; the tag argument is not read.
	/// </summary>
	internal static unsafe int CountElementsTagged(ElementRef2** nk1, ElementRef2** nk2, CountTag c)
	{
		return (*(int*)nk2 - *(int*)nk1) / 28;
	}

	/// <summary>
	/// Returns x as given; y plays no part in the result.
	/// </summary>
	internal static unsafe ElementRef2* OffsetElement(ElementRef2* x, int y)
	{
		return x;
	}

	internal static unsafe void StoreElementPtr(ElementRef2** @this, ElementRef2* o)
	{
		*(int*)@this = (int)o;
	}

	internal static unsafe EntryRef2** IdentityEntryRef2PtrA(EntryRef2** @this)
	{
		return @this;
	}

	internal static unsafe LinkRef** IdentityLinkPtrA(LinkRef** @this)
	{
		return @this;
	}

	internal static unsafe EntryPtr** IdentityEntryPtrPtrA(EntryPtr** @this)
	{
		return @this;
	}

	internal static unsafe ItemCore** IdentityItemCorePtrA(ItemCore** @this)
	{
		return @this;
	}

	/// <summary>
	/// Copies the word at offset 4 into offset 0 and returns it, so both words then hold the same
	/// element address.
	/// </summary>
	internal static unsafe ElementRef2* RewindReadBuffer(ReadBuffer* @this)
	{
		ElementRef2* ptr = (ElementRef2*)(*(int*)((IntPtr)@this + 4));
		*(int*)@this = (int)ptr;
		return ptr;
	}

	/// <summary>
	/// The start word and the write-position word both begin at f, so the buffer starts empty; z is
	/// kept at offset 8.
	/// </summary>
	internal static unsafe ReadBuffer* InitReadBuffer(ReadBuffer* @this, ElementRef2* f, MapRef* z)
	{
		*(int*)@this = (int)f;
		*(int*)((IntPtr)@this + 4) = (int)f;
		*(int*)((IntPtr)@this + 8) = (int)z;
		return @this;
	}

	internal static unsafe CursorRef2* InitCursorRef2(CursorRef2* @this)
	{
		a((RawPointer*)@this);
		return @this;
	}

	internal static unsafe NodeHandleBase* ClearNodeHandle(NodeHandleBase* @this)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		return @this;
	}

	internal static unsafe ChainCore* IdentityChainCore(ChainCore* @this)
	{
		return @this;
	}

	internal static unsafe ControlPtr* ChainAsControl(ChainHandle* @this)
	{
		return (ControlPtr*)@this;
	}

	/// <summary>
	/// The entry's short key sits 14 bytes into the entry.
	/// </summary>
	internal static unsafe short* EntryShortKey(QueueHandle2* @this, EntryRef2* c)
	{
		return (short*)((IntPtr)c + 14);
	}

	internal static unsafe short* ShortRefKey(QueueHandle2* @this, ShortRef* c)
	{
		return (short*)c;
	}

	internal static unsafe void NoOpQueueFlag(QueueHandle2* @this, Flag sp)
	{
	}

	internal static unsafe NodeCursor* InitNodeCursor(NodeCursor* @this)
	{
		a((BlockRef2*)@this);
		return @this;
	}

	internal static unsafe CursorRef* ClearCursorRef(CursorRef* @this)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		return @this;
	}

	internal static unsafe NodeBuffer2* IdentityNodeBuffer(NodeBuffer2* @this)
	{
		return @this;
	}

	internal static unsafe void NoOpLinkTableFlag(LinkTable* @this, Flag sp)
	{
	}

	internal static unsafe RecordCursor4* InitRecordCursor(RecordCursor4* @this)
	{
		a((ArrayHeader*)@this);
		return @this;
	}

	internal static unsafe EntryRef* ClearEntryRef(EntryRef* @this)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		return @this;
	}

	internal static unsafe NodeListBuffer* IdentityNodeList(NodeListBuffer* @this)
	{
		return @this;
	}

	internal static unsafe void NoOpListCoreFlag(ListCore* @this, Flag sp)
	{
	}

	/// <summary>
	/// Offset 8 minus offset 4 gives the bytes left between the current end and the capacity end; a
	/// full buffer gives 0.
	/// </summary>
	internal static unsafe uint UnusedCapacity(ByteBuffer* @this)
	{
		return (uint)(*(int*)((IntPtr)@this + 8) - *(int*)((IntPtr)@this + 4));
	}

	internal static unsafe ControlPtr* AllocationAsControl(Allocation* @this)
	{
		return (ControlPtr*)@this;
	}

	internal static unsafe HeaderBlock* InitHeaderBlock(HeaderBlock* @this)
	{
		a((RawPointer*)@this);
		return @this;
	}

	internal static unsafe CursorBlock* InitCursorBlock(CursorBlock* @this)
	{
		a((BlockRef2*)@this);
		return @this;
	}

	internal static unsafe void NoOpMemoryBlockList(MemoryBlock* @this, ListBuffer* c)
	{
	}

	internal static unsafe MemoryBlockRef* InitMemoryBlockRef(MemoryBlockRef* @this)
	{
		a((ArrayHeader*)@this);
		return @this;
	}

	internal static unsafe void NoOpMemoryBlock(MemoryBlock* @this)
	{
	}

	internal static unsafe void NoOpMemoryBlockAlt(MemoryBlock* @this)
	{
	}

	/// <summary>
	/// Signed byte distance, negative when last precedes first.
	/// </summary>
	internal static unsafe int ByteSpanLength(sbyte* first, sbyte* last)
	{
		return (int)(last - first);
	}

	internal static unsafe sbyte* CopyByteBufferForward(ByteBuffer* @this, sbyte* first, sbyte* last, sbyte* dest)
	{
		return CopyBytesForwardWithRef(first, last, dest, (ByteRef*)@this);
	}

	/// <summary>
	/// Passes dest, first and the length to a, then returns dest plus the length, the address just
	/// past the written range; copying 5 bytes to address 200 returns 205.
	/// </summary>
	internal static unsafe sbyte* CopyBytesForward(sbyte* first, sbyte* last, sbyte* dest)
	{
		uint num = (uint)(last - first);
		a((void*)dest, (void*)first, num);
		return (sbyte*)(num + dest);
	}

	internal static unsafe IndexPair* IdentityIndexPairAlt(IndexPair* @this)
	{
		return @this;
	}

	internal static unsafe ShortRef* IdentityShortRefA(ShortRef* @this)
	{
		return @this;
	}

	internal static unsafe IntRef* IdentityIntRefAlt(IntRef* @this)
	{
		return @this;
	}

	internal static unsafe void ConstructBlockRef(ListBuffer* @this, BlockRef* f, BlockRef* l)
	{
		b(f, l);
	}

	internal static unsafe sbyte* MoveBytesBackwardTagged(sbyte* first, sbyte* last, sbyte* dest, AllocatorTag __param_3)
	{
		uint num = (uint)(last - first);
		return (sbyte*)a((void*)(dest - num), (void*)first, num);
	}

	/// <summary>
	/// Hands the address at the write position and z to b, then advances that position by one
	/// 28-byte element. Nothing here compares the position with a capacity, so room must exist
	/// before the call.
	/// </summary>
	internal static unsafe void PushElement(ReadBuffer* @this, ElementRef2* z)
	{
		b((ElementRef2*)(*(int*)((IntPtr)@this + 4)), z);
		*(int*)((IntPtr)@this + 4) += 28;
	}

	internal static unsafe short* ShortRefFirst(ShortRef* @this)
	{
		return (short*)@this;
	}

	internal static unsafe CountRef2* IdentityCountRef(CountRef2* @this)
	{
		return @this;
	}

	internal static unsafe void NoOpListBufferPair(ListBuffer* @this, ListBuffer* f)
	{
	}

	/// <summary>
	/// Per-type count limits. Each equals the largest n whose product with that type's element size
	/// fits in a uint: 20 bytes for 214748364 and 24 bytes for 178956970.
	/// </summary>
	internal static unsafe uint MaxQueueCount(QueueHandle2* @this)
	{
		return 214748364u;
	}

	internal static unsafe uint MaxLinkTableCount(LinkTable* @this)
	{
		return 178956970u;
	}

	internal static unsafe uint MaxListCoreCount(ListCore* @this)
	{
		return 178956970u;
	}

	internal static unsafe uint MaxChainCount(ChainCore* @this)
	{
		return 214748364u;
	}

	internal static unsafe ChainCore* ChainHandleToCore(ChainHandle* @this)
	{
		return (ChainCore*)@this;
	}

	internal static unsafe uint MaxNodeBufferCount(NodeBuffer2* @this)
	{
		return 178956970u;
	}

	internal static unsafe NodeBuffer2* LinkHandleAsBuffer(LinkHandle* @this)
	{
		return (NodeBuffer2*)@this;
	}

	internal static unsafe uint MaxNodeListCount(NodeListBuffer* @this)
	{
		return 178956970u;
	}

	internal static unsafe NodeListBuffer* ListRefAsNodeList(ListRef* @this)
	{
		return (NodeListBuffer*)@this;
	}

	internal static unsafe ChainCore* BlockBufferAsChain(BlockBuffer* @this)
	{
		return (ChainCore*)@this;
	}

	internal static unsafe NodeBuffer2* PageHandleAsBuffer(PageHandle* @this)
	{
		return (NodeBuffer2*)@this;
	}

	internal static unsafe NodeListBuffer* ListCursorAsNodeList(ListCursor* @this)
	{
		return (NodeListBuffer*)@this;
	}

	internal static unsafe int ByteSpanLengthTagged(sbyte* first, sbyte* last, CountTag __param_3)
	{
		return (int)(last - first);
	}

	internal static unsafe sbyte* CopyBytesForwardWithRef(sbyte* first, sbyte* last, sbyte* dest, ByteRef* __param_3)
	{
		uint num = (uint)(last - first);
		a((void*)dest, (void*)first, num);
		return (sbyte*)(num + dest);
	}

	internal static unsafe sbyte* CopyBytesForwardTagged(sbyte* first, sbyte* last, sbyte* dest, AllocatorTag __param_3)
	{
		uint num = (uint)(last - first);
		a((void*)dest, (void*)first, num);
		return (sbyte*)(num + dest);
	}

	internal static unsafe LinkRef* FindLink(LinkTable* @this, Flag rl, IndexPair* kv)
	{
		return a((LinkHandle*)@this, kv);
	}

	internal static unsafe NodeCursor* IdentityNodeCursorA(NodeCursor* @this)
	{
		return @this;
	}

	internal static unsafe NodeCursor* IdentityNodeCursorB(NodeCursor* @this)
	{
		return @this;
	}

	internal static unsafe EntryRef2* FindChainEntry(QueueHandle2* @this, Flag rl, ShortRef* kv)
	{
		return a((ChainHandle*)@this, kv);
	}

	internal static unsafe CursorRef2* IdentityCursorRef2A(CursorRef2* @this)
	{
		return @this;
	}

	internal static unsafe CursorRef2* IdentityCursorRef2B(CursorRef2* @this)
	{
		return @this;
	}

	internal static unsafe EntryPtr* FindListEntry(ListCore* @this, Flag rl, IntRef* pksn_prod)
	{
		return a((ListRef*)@this, pksn_prod);
	}

	internal static unsafe RecordCursor4* IdentityRecordCursorA(RecordCursor4* @this)
	{
		return @this;
	}

	internal static unsafe RecordCursor4* IdentityRecordCursorB(RecordCursor4* @this)
	{
		return @this;
	}

	internal static unsafe sbyte* MoveBytesBackwardAlt(sbyte* first, sbyte* last, sbyte* dest)
	{
		uint num = (uint)(last - first);
		return (sbyte*)a((void*)(dest - num), (void*)first, num);
	}

	internal static unsafe ElementRef2* IdentityElementF(ElementRef2* @this)
	{
		return @this;
	}

	internal static unsafe void ConstructElementAlt2(MapRef* @this, ElementRef2* z, ElementRef2* f)
	{
		b(z, f);
	}

	internal static unsafe void PushElementAlt(ReadBuffer* @this, ElementRef2* z)
	{
		b((ElementRef2*)(*(int*)((IntPtr)@this + 4)), z);
		*(int*)((IntPtr)@this + 4) += 28;
	}

	internal static unsafe void NoOpListBufferPairTagged(ListBuffer* @this, ListBuffer* f, CopyFlag _3)
	{
	}

	internal static unsafe CharPtrRef* CharPtrRefSelf(CharPtrRef* result, sbyte** first1, sbyte** last1)
	{
		return result;
	}

	/// <summary>
	/// Same forward copy as CopyBytesForward; the three trailing arguments are not read.
	/// </summary>
	internal static unsafe sbyte* CopyBytesForwardFull(sbyte* first1, sbyte* last1, sbyte* result, ByteRef* _4, CharPtrRef _5, Allocator __param_6)
	{
		uint num = (uint)(last1 - first1);
		a((void*)result, (void*)first1, num);
		return (sbyte*)(num + result);
	}

	/// <summary>
	/// Forwards to the 20-byte release through the ChainCore view of the same address.
	/// </summary>
	internal static unsafe void FreeChainHandleEntry(ChainHandle* @this, EntryRef2* x)
	{
		FreeChainEntry((ChainCore*)@this, x);
	}

	internal static unsafe void FreeHandleLink(LinkHandle* @this, LinkRef* x)
	{
		FreeLink((NodeBuffer2*)@this, x);
	}

	internal static unsafe void FreeListEntryPtr(ListRef* @this, EntryPtr* x)
	{
		FreeEntryPtr((NodeListBuffer*)@this, x);
	}

	/// <summary>
	/// Copies only the three floats at offsets 4, 8 and 12; the first word of this keeps its value.
	/// </summary>
	internal static unsafe Vector4Ref* CopyVector4(Vector4Ref* @this, Vector4Ref* assign)
	{
		*(float*)((IntPtr)@this + 4) = *(float*)((IntPtr)assign + 4);
		*(float*)((IntPtr)@this + 8) = *(float*)((IntPtr)assign + 8);
		*(float*)((IntPtr)@this + 12) = *(float*)((IntPtr)assign + 12);
		return @this;
	}

	/// <summary>
	/// Doubles are narrowed to float on store, so GetVector later returns the nearest float rather
	/// than the original double.
	/// </summary>
	internal static unsafe void SetVector(Vector4Ref* @this, double x, double y, double z)
	{
		*(float*)((IntPtr)@this + 4) = (float)x;
		*(float*)((IntPtr)@this + 8) = (float)y;
		*(float*)((IntPtr)@this + 12) = (float)z;
	}

	internal static unsafe void GetVector(Vector4Ref* @this, double* x, double* y, double* z)
	{
		*x = *(float*)((IntPtr)@this + 4);
		*y = *(float*)((IntPtr)@this + 8);
		*z = *(float*)((IntPtr)@this + 12);
	}

	/// <summary>
	/// Position floats live at offsets 4, 8 and 12, the same slots the Vector4Ref helpers use.
	/// </summary>
	internal static unsafe void SetPosition(BlockRef* @this, float x, float y, float z)
	{
		*(float*)((IntPtr)@this + 4) = x;
		*(float*)((IntPtr)@this + 8) = y;
		*(float*)((IntPtr)@this + 12) = z;
	}

	internal static unsafe void SetPosition(BlockRef* @this, double x, double y, double z)
	{
		*(float*)((IntPtr)@this + 4) = (float)x;
		*(float*)((IntPtr)@this + 8) = (float)y;
		*(float*)((IntPtr)@this + 12) = (float)z;
	}

	internal static unsafe void GetPosition(BlockRef* @this, float* x, float* y, float* z)
	{
		*x = *(float*)((IntPtr)@this + 4);
		*y = *(float*)((IntPtr)@this + 8);
		*z = *(float*)((IntPtr)@this + 12);
	}

	internal static unsafe void GetPosition(BlockRef* @this, double* x, double* y, double* z)
	{
		*x = *(float*)((IntPtr)@this + 4);
		*y = *(float*)((IntPtr)@this + 8);
		*z = *(float*)((IntPtr)@this + 12);
	}

	/// <summary>
	/// Weight lives at offset 16; TryGetWeight treats a negative value there as unset.
	/// </summary>
	internal static unsafe void SetWeight(BlockRef* @this, float w)
	{
		*(float*)((IntPtr)@this + 16) = w;
	}

	internal static unsafe void SetWeight(BlockRef* @this, double w)
	{
		*(float*)((IntPtr)@this + 16) = (float)w;
	}

	/// <summary>
	/// Returns false and leaves *w untouched when the stored weight is negative. Zero and positive
	/// weights are reported, and so is NaN, because NaN compared with 0 is false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetWeight(BlockRef* @this, float* w)
	{
		float result = *(float*)((IntPtr)@this + 16);
		if (result < 0f)
		{
			return false;
		}
		*w = result;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetWeight(BlockRef* @this, double* w)
	{
		float result = *(float*)((IntPtr)@this + 16);
		if (result < 0f)
		{
			return false;
		}
		*w = (double)result;
		return true;
	}

	/// <summary>
	/// True when the word at offset 20, the address GetVectorRef returns, is nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasVectorRef(BlockRef* @this)
	{
		int result;
		if (*(int*)((IntPtr)@this + 20) != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	internal static unsafe Vector4Ref* GetVectorRef(BlockRef* @this)
	{
		return (Vector4Ref*)(*(int*)((IntPtr)@this + 20));
	}

	/// <summary>
	/// Appends the buffer's bytes to r one at a time. Before the loop, a receives the length at
	/// offset 16 and r. Then e receives r together with the bytes between r's first two words plus
	/// that length. On each pass the data address is chosen again: inline at this while the
	/// capacity word at offset 20 is below 16, otherwise through the pointer in the first word. An
	/// empty buffer still reaches a and e with a zero length but appends nothing.
	/// </summary>
	internal static unsafe void WriteCharBuffer(CharBuffer2* @this, ByteBuffer* r)
	{
		a(*(int*)((IntPtr)@this + 16), r);
		e(r, (uint)(*(int*)((IntPtr)r + 4) - *(int*)r + *(int*)((IntPtr)@this + 16)));
		int num = 0;
		if (0 < *(int*)((IntPtr)@this + 16))
		{
			sbyte* ptr;
			CharBuffer2* ptr2 = (CharBuffer2*)((IntPtr)@this + 20);
			do
			{
				ptr = (sbyte*)@this;
				int num2;
				if (16u <= (uint)(*(int*)ptr2))
				{
					num2 = 1;
				}
				else
				{
					num2 = 0;
				}
				if ((byte)num2 != 0)
				{
					ptr = (sbyte*)(*(int*)@this);
				}
				cbs(r, ptr + num);
				num++;
			}
			while (num < *(int*)((IntPtr)@this + 16));
		}
	}

	/// <summary>
	/// Reads a four-byte length followed by that many bytes from z into s and returns the position
	/// just past them, or null when the length is negative or not below kj.
	/// </summary>
	internal static unsafe sbyte* ReadCharBuffer(sbyte* z, int kj, CharBuffer2* s)
	{
		// Emptying s first means a refused length leaves it empty rather than holding earlier
		// contents.
		TruncateCharBuffer(s, 0u);
		int num = *(int*)z;
		z += 4;
		// kj is an exclusive upper bound on the stored length; a stored value equal to or above it
		// is refused, and so is a negative stored length.
		if (num < 0 || num >= kj)
		{
			TruncateCharBuffer(s, 0u);
			return null;
		}
		// c receives the accepted length before any byte is appended.
		c(s, (uint)num);
		// Each byte is appended through b. After reading 5 bytes, z has advanced 9 from its start:
		// 4 for the length and 5 for the data.
		if (0 < num)
		{
			int num2 = num;
			do
			{
				b(s, *z);
				z++;
				num2--;
			}
			while (num2 > 0);
		}
		return z;
	}

	/// <summary>
	/// Returns the address size bytes into the data. The data lies inline at this while capacity at
	/// offset 20 is under 16, and behind the pointer in the first word from 16 up; capacity 15 with
	/// size 3 gives this plus 3. Size is not compared with the length.
	/// </summary>
	internal static unsafe sbyte* CharBufferAt(CharBuffer2* @this, uint size)
	{
		sbyte* ptr = (sbyte*)@this;
		int num;
		if (16u <= (uint)(*(int*)((IntPtr)@this + 20)))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		if ((byte)num != 0)
		{
			ptr = (sbyte*)(*(int*)@this);
		}
		return ptr + size;
	}

	internal static unsafe void ClearCharBuffer(CharBuffer2* @this)
	{
		TruncateCharBuffer(@this, 0u);
	}

	internal static unsafe CharBuffer2* AppendChar(CharBuffer2* @this, sbyte c)
	{
		b(@this, c);
		return @this;
	}

	/// <summary>
	/// Sets the length word at offset 16 to n and writes a zero byte at data position n, keeping
	/// the contents zero-terminated. The byte is written without a capacity check, so n must lie
	/// within the allocated data.
	/// </summary>
	internal static unsafe void TruncateCharBuffer(CharBuffer2* @this, uint n)
	{
		*(int*)((IntPtr)@this + 16) = (int)n;
		sbyte* ptr = (sbyte*)@this;
		int num;
		if (16u <= (uint)(*(int*)((IntPtr)@this + 20)))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		if ((byte)num != 0)
		{
			ptr = (sbyte*)(*(int*)@this);
		}
		*(sbyte*)(ptr + (int)n) = 0;
	}

	/// <summary>
	/// The flag is the byte 12 bytes into the block.
	/// </summary>
	internal static unsafe bool* BoolBlockFlag(BoolBlock* @this)
	{
		return (bool*)((IntPtr)@this + 12);
	}

	/// <summary>
	/// Compares only the first 32-bit word of each key, the address KeyTarget returns.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool KeysDifferent(KeyRef2* @this, KeyRef2* x)
	{
		int num = *(int*)@this;
		int num2 = *(int*)x;
		return (byte)((num2 != num) ? 1 : 0) != 0;
	}

	internal static unsafe BlockEntry* KeyTarget(KeyRef2* @this)
	{
		return (BlockEntry*)(*(int*)@this);
	}

	/// <summary>
	/// Same single-word comparison as KeysDifferent, for the address IndexKeyTarget returns.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IndexKeysDifferent(KeyRef22* @this, KeyRef22* x)
	{
		int num = *(int*)@this;
		int num2 = *(int*)x;
		return (byte)((num2 != num) ? 1 : 0) != 0;
	}

	internal static unsafe EffectStore* IndexKeyTarget(KeyRef22* @this)
	{
		return (EffectStore*)(*(int*)@this);
	}

	/// <summary>
	/// Copies the single word at offset 0 into result and returns result.
	/// </summary>
	internal static unsafe PointerOut* CopyKeyOut(KeyRef* @this, PointerOut* result)
	{
		int num = *(int*)@this;
		*(int*)result = num;
		return result;
	}

	/// <summary>
	/// Slot n of a table of 4-byte pointers whose base address is held in z's first word; n = 3
	/// addresses the base plus 12.
	/// </summary>
	internal static unsafe ElementRef2** IndexPointerAt(IndexPointer* z, uint n)
	{
		return (ElementRef2**)((int)(n * 4u) + *(int*)z);
	}
}
