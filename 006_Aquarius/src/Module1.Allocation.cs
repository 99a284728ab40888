/*
 * Low-level helpers over raw 32-bit memory layouts: saturating size arithmetic, plain and
 * 32-byte-aligned allocation, a growth policy for contiguous arrays of 12-, 16- and 48-byte
 * elements, range writers that track a begin and a write position, a sorted-tree lower-bound
 * search, byte-string comparison and a framed serializer. Arrays are described by three 4-byte
 * words at offsets 0, 4 and 8 (begin, last used, end of storage), so counts subtract the word at 0
 * from the word at 4 or 8 and divide by the element size. Growth helpers pick a capacity,
 * allocation helpers get storage, and the range writers construct elements into it one at a time.
 * DestroyRange undoes whatever a writer built since its begin was last set. Many members only pass
 * a value through or have empty bodies.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Hands the block to a together with a fixed size of 56 bytes, the same element size
	/// ScaleBy56Saturating uses.
	/// </summary>
	internal static unsafe void FreeBlock(AllocatorState* allocator, ResultRef* block)
	{
		Module1.a((void*)block, 56u);
	}

	internal static unsafe ResultRef* FindInsertPoint(FrameContext* context, CharBuffer2* key)
	{
		// The word at offset 0 of context is the head node; it is also the result when every key
		// in the tree comes before key.
		ResultRef* result = *(ResultRef**)context;
		// Node layout read here: left child at +0, right child at +8, a sentinel flag byte at +13
		// and the stored key at +16; the head's word at +4 is where the walk starts.
		ResultRef* node = *(ResultRef**)((byte*)result + 4);
		// A nonzero byte at +13 marks a sentinel, so the walk ends once it steps off a leaf.
		while (*((sbyte*)node + 13) == 0)
		{
			// A negative result from a (node key before the searched key) sends the walk right;
			// otherwise the node becomes the candidate and the walk goes left for an earlier one.
			// The result is the first node whose key is not before key. Example: keys 2, 5, 8 with
			// root 5 and key 6: 5 goes right, 8 becomes the result, its left is a sentinel, so 8
			// is returned; key 9 returns the head.
			if (Module1.a((CharBuffer2*)((byte*)node + 16), key) < 0)
			{
				node = *(ResultRef**)((byte*)node + 8);
			}
			else
			{
				result = node;
				node = *(ResultRef**)node;
			}
		}
		return result;
	}

	/// <summary>
	/// Zeroes the three 4-byte words at +0, +4 and +8, leaving the empty begin/last/end layout.
	/// </summary>
	internal static unsafe ByteRangeRef* ResetHeader(ByteRangeRef* header, InitTag tag)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	/// <summary>
	/// Calls e on each 16-byte element from first up to but not including last. last must lie a
	/// multiple of 16 bytes past first, because the loop stops only on exact equality; first equal
	/// to last calls nothing.
	/// </summary>
	internal static unsafe void DestroyRange(NativeHandle* first, NativeHandle* last, CountRef* allocator)
	{
		NativeHandle* current = first;
		while (current != last)
		{
			Module1.e(current);
			current = (NativeHandle*)((byte*)current + 16);
		}
	}

	/// <summary>
	/// True only when a returns a negative value for left against right; zero and positive results
	/// both give false, so equal keys are not less.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessThan(CharBuffer2* left, CharBuffer2* right)
	{
		return Module1.a(left, right) < 0;
	}

	/// <summary>
	/// Same walk as the 16-byte overload, but over 12-byte Point3 elements, each passed to b.
	/// </summary>
	internal static unsafe void DestroyRange(Point3* first, Point3* last, Allocator4* allocator)
	{
		Point3* current = first;
		while (current != last)
		{
			Module1.b(current);
			current = (Point3*)((byte*)current + 12);
		}
	}

	internal static unsafe char* Identity(char* value)
	{
		return value;
	}

	internal static unsafe char** Identity(char** value)
	{
		return value;
	}

	/// <summary>
	/// Has an empty body, so calling it has no effect; several overloads below share this shape.
	/// </summary>
	internal static unsafe void Skip(CharPointerHolder* holder, char** value)
	{
	}

	internal static unsafe sbyte** Identity(sbyte** value)
	{
		return value;
	}

	internal static unsafe void Skip(ByteRef* reference, sbyte** value)
	{
	}

	/// <summary>
	/// Copies a single 4-byte word, matching the 4-byte pointer layout used throughout.
	/// </summary>
	internal static unsafe void CopyPointer(ByteRef* reference, sbyte** target, sbyte** source)
	{
		*(int*)target = *(int*)source;
	}

	/// <summary>
	/// Sizes of 4096 and up go to AllocateAligned, which stores a word just before the block it
	/// returns; smaller nonzero sizes go straight to due; zero returns null without calling either.
	/// Blocks from the two paths therefore differ in layout by that stored word.
	/// </summary>
	internal static unsafe void* AllocateBytes(uint size)
	{
		if (size >= 4096u)
		{
			return Module1.AllocateAligned(size);
		}
		if (size != 0u)
		{
			return (void*)Module1.due(size);
		}
		return null;
	}

	internal static uint ScaleBy16Saturating(uint count)
	{
		// The product is computed before the range check and may wrap, but it is used only when
		// count is at most 268435455, the largest count whose product with 16 fits in 32 bits.
		// Example: count 0x10000000 wraps to 0 here, yet the check fails and uint.MaxValue is
		// returned.
		uint bytes = count * 16u;
		uint result;
		if (268435455u >= count)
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

	internal static unsafe ValueHolder2* ResetWithValue(ValueHolder2* holder, Allocator3 allocator, Header3* header, InitTag* tag)
	{
		InitTag copy = *tag;
		*(int*)holder = 0;
		*(int*)((byte*)holder + 4) = 0;
		return holder;
	}

	internal static unsafe CharBuffer2* AsKey(FrameTail* tail)
	{
		return (CharBuffer2*)tail;
	}

	internal static uint ScaleBy12Saturating(uint count)
	{
		// Same saturating pattern with 12: 357913941 is the largest count with 12 × count ≤
		// uint.MaxValue (357913941 × 12 = 4294967292).
		uint bytes = count * 12u;
		uint result;
		if (357913941u >= count)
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

	internal static uint ScaleBy48Saturating(uint count)
	{
		// For 48 the limit is 89478485 (× 48 = 4294967280); AllocateRange checks the same bound
		// before allocating.
		uint bytes = count * 48u;
		uint result;
		if (89478485u >= count)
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

	internal static unsafe void Skip(sbyte* first, sbyte* last, ByteRef* reference)
	{
	}

	internal static unsafe void CopyPointer(CharPointerHolder* holder, char** target, char** source)
	{
		*(int*)target = *(int*)source;
	}

	internal static unsafe int ElementCount16(Item16** begin, Item16** end)
	{
		// Reads both pointers as 4-byte words; subtraction binds before the shift, so the byte
		// difference is divided by 16. Begin 100 and end 164 give 4 elements.
		return *(int*)end - *(int*)begin >> 4;
	}

	internal static unsafe int ElementCount12(Point3** begin, Point3** end)
	{
		// Byte difference divided by 12 with signed integer division; a 36-byte span gives 3.
		return (*(int*)end - *(int*)begin) / 12;
	}

	internal static unsafe int ElementCount48(Record48** begin, Record48** end)
	{
		return (*(int*)end - *(int*)begin) / 48;
	}

	internal static uint DoubleSaturating(uint count)
	{
		// Doubling wraps for counts above 2147483647, so those return uint.MaxValue instead:
		// 3000000000 gives uint.MaxValue, 1000 gives 2000.
		uint doubled = count << 1;
		uint result;
		if (2147483647u >= count)
		{
			result = doubled;
		}
		else
		{
			result = uint.MaxValue;
		}
		doubled = result;
		return doubled;
	}

	internal static unsafe void SwapBytes(sbyte* left, sbyte* right)
	{
		sbyte temp = *left;
		*left = *right;
		*right = temp;
	}

	internal static unsafe ResultRef** Identity2(ResultRef** value)
	{
		return value;
	}

	internal static unsafe void CopyPointer(AllocatorState* allocator, ResultRef** target, ResultRef** source)
	{
		*(int*)target = *(int*)source;
	}

	internal static uint ScaleBy56Saturating(uint count)
	{
		// 76695844 is the largest count whose product with 56 fits (76695844 × 56 = 4294967264);
		// GetMaxCount48 returns this same number.
		uint bytes = count * 56u;
		uint result;
		if (76695844u >= count)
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

	internal static unsafe HeaderD* ResetHeader(HeaderD* header)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	internal static unsafe uint GrowCapacity16(Buffer16* buffer, uint required)
	{
		// Capacity in elements comes from the storage end at +8 minus begin at +0, divided by 16,
		// not from the used end at +4.
		uint capacity = (uint)(*(int*)((byte*)buffer + 8) - *(int*)buffer >> 4);
		uint half = capacity >> 1;
		// Checks whether capacity + half would exceed the 16-byte maximum count; when it would,
		// the requested count is returned unchanged.
		if (capacity > 268435455u - half)
		{
			return required;
		}
		// Normal growth is by half again, but never below required. Example: capacity 10 gives
		// grown 15, so required 12 yields 15 and required 20 yields 20; capacity 0 gives grown 0,
		// so required is returned.
		uint grown = half + capacity;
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

	internal static unsafe Item16* UninitializedCopy(Buffer16* buffer, Item16* first, Item16* last, Item16* destination)
	{
		// Forwards to a with the buffer reinterpreted as the 16-byte allocator and returns
		// whatever a returns.
		return Module1.a(first, last, destination, (Allocator16*)buffer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessThan(FrameContext* context, CharBuffer2* left, CharBuffer2* right)
	{
		return Module1.a(left, right) < 0;
	}

	internal static unsafe Header3* Identity(FrameContext* context, Header3* header)
	{
		return header;
	}

	internal static unsafe HeaderB* ResetHeader(HeaderB* header)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	internal static unsafe sbyte* GetBufferPointer(ByteSpan* span)
	{
		return *(sbyte**)span;
	}

	internal static unsafe GpRef* ResetHeader(GpRef* header)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	internal static unsafe uint GrowCapacity12(Buffer122* buffer, uint required)
	{
		// Same policy as GrowCapacity16 with 12-byte elements and limit 357913941; capacity 7
		// gives half 3 and grown 10.
		uint capacity = (uint)((*(int*)((byte*)buffer + 8) - *(int*)buffer) / 12);
		uint half = capacity >> 1;
		if (capacity > 357913941u - half)
		{
			return required;
		}
		uint grown = half + capacity;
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

	internal static unsafe Point3* UninitializedCopy(Buffer122* buffer, Point3* first, Point3* last, Point3* destination)
	{
		return Module1.b(first, last, destination, (Allocator4*)buffer);
	}

	internal static unsafe uint GrowCapacity48(Point3* buffer, uint required)
	{
		// 48-byte version of the same policy; the Point3 argument is read as a begin/last/end
		// triple of 48-byte records.
		uint capacity = (uint)((*(int*)((byte*)buffer + 8) - *(int*)buffer) / 48);
		uint half = capacity >> 1;
		if (capacity > 89478485u - half)
		{
			return required;
		}
		uint grown = half + capacity;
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

	internal static unsafe Record48* UninitializedCopy2(Point3* buffer, Record48* first, Record48* last, Record48* destination)
	{
		// Differs from UninitializedCopy only in calling b rather than a.
		return Module1.b(first, last, destination, (EmptyTag*)buffer);
	}

	internal static unsafe EmptyTag* Identity2(EmptyTag* value)
	{
		return value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MatchesName(CharBuffer2* buffer, sbyte* name)
	{
		// The first byte of name is read before the length scan; for an empty name this is the
		// terminator, and the compare loop is then skipped because both lengths must be zero.
		byte expected = (byte)(*name);
		sbyte* end = name;
		while (*end != 0)
		{
			end = end + 1;
		}
		// The length excludes the terminator, so it compares directly with the stored length.
		int nameLength = (int)(end - name);
		byte* data = (byte*)buffer;
		// A capacity word at +20 of 16 or more means the characters live in separate storage whose
		// pointer sits at +0; smaller capacities keep them inline from +0.
		if (16u <= (uint)(*(int*)((byte*)buffer + 20)))
		{
			data = *(byte**)buffer;
		}
		// The stored length is at +16; a mismatch fails before any byte is compared, so "ab"
		// against a stored "abc" returns false at once.
		uint length = (uint)(*(int*)((byte*)buffer + 16));
		if ((int)length != nameLength)
		{
			return false;
		}
		uint remaining = length;
		byte* current = (byte*)name;
		if (length != 0u)
		{
			byte actual = *data;
			// offset maps each position in name to the matching position in the stored characters,
			// so one pointer walks both strings.
			int offset = (int)(data - (byte*)name);
			for (;;)
			{
				if (actual != expected)
				{
					return false;
				}
				// remaining counts bytes still to check; reaching 1 after a match means every byte
				// matched. Example: "ab" against "ab" matches at remaining 2, steps, matches at
				// remaining 1 and breaks.
				if (remaining == 1u)
				{
					break;
				}
				remaining -= 1u;
				current = current + 1;
				actual = *(current + offset);
				expected = *current;
			}
		}
		return true;
	}

	internal static unsafe EmptyTag* PassThrough(EmptyTag* value, EmptyTag* other)
	{
		return value;
	}

	internal static unsafe Header3* AsHeader(Handle* handle)
	{
		return (Header3*)handle;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllocateRange(Point3* range, uint count)
	{
		*(int*)range = 0;
		*(int*)((byte*)range + 4) = 0;
		*(int*)((byte*)range + 8) = 0;
		if (count == 0u)
		{
			return false;
		}
		// Counts above 89478485 cannot be sized in 32 bits (see ScaleBy48Saturating), and d6 is
		// called for them before the allocation.
		if (count > 89478485u)
		{
			Module1.d6();
		}
		// begin and last both start at data because nothing is constructed yet, while end marks
		// capacity: count 3 puts end 144 bytes past data.
		Record48* data = Module1.a((EmptyTag*)range, count);
		*(Record48**)range = data;
		*(Record48**)((byte*)range + 4) = data;
		*(Record48**)((byte*)range + 8) = (Record48*)((byte*)data + count * 48u);
		return true;
	}

	internal static unsafe StringHeader.NestedA3* Identity(StringHeader.NestedA3* value)
	{
		return value;
	}

	internal static unsafe f4.NestedA4* Identity(f4.NestedA4* value)
	{
		return value;
	}

	internal static unsafe Header3* AsHeader(ValueHolder2* holder)
	{
		return (Header3*)holder;
	}

	internal static unsafe sbyte* DuplicateString(sbyte* source, sbyte* unused, StringBuffer* buffer)
	{
		sbyte* end = source;
		while (*end != 0)
		{
			end = end + 1;
		}
		// The length includes the terminator: "abc" gives 4, so the copy carries its own zero
		// byte.
		uint length = (uint)(end - source + 1);
		// a receives the byte count and 1; a null result leads to a call to l.
		sbyte* copy = (sbyte*)Module1.a(length, 1u);
		if (copy == null)
		{
			Module1.l();
		}
		if (0u < length)
		{
			// offset maps each source address to the matching copy address; source advances while
			// copy itself stays at the start and is returned.
			int offset = (int)(copy - source);
			do
			{
				*(source + offset) = *source;
				length -= 1u;
				source = source + 1;
			}
			while (length > 0u);
		}
		return copy;
	}

	internal static unsafe void Skip(ByteSpan* target, ByteSpan* source)
	{
	}

	internal static unsafe CountRef* Identity(CountRef* value)
	{
		return value;
	}

	internal static unsafe Header2* ResetHeader(Header2* header, Allocator3 allocator, CountRef* count)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	internal static unsafe int ElementCount16(NativeHandle** begin, NativeHandle** end)
	{
		return *(int*)end - *(int*)begin >> 4;
	}

	internal static unsafe AllocatorState* Identity(AllocatorState* value)
	{
		return value;
	}

	internal static unsafe Handle* InitializeHeader(Handle* handle, Header3* header, AllocatorState* allocator)
	{
		*(int*)handle = 0;
		*(int*)((byte*)handle + 4) = 0;
		*(int*)handle = (int)Module1.d(handle);
		return handle;
	}

	internal static unsafe ByteRef* Identity(ByteRef* value)
	{
		return value;
	}

	internal static unsafe void Skip(Item16* first, Item16* last, Allocator16* allocator, Allocator tag)
	{
	}

	internal static unsafe void Skip(AllocatorState* allocator, ResultRef** value)
	{
	}

	internal static unsafe void DestroyRange(NativeHandle* first, NativeHandle* last, CountRef* allocator, CopyFlag flag)
	{
		while (first != last)
		{
			Module1.e(first);
			first = (NativeHandle*)((byte*)first + 16);
		}
	}

	internal static unsafe void DestroyRange(Point3* first, Point3* last, Allocator4* allocator, CopyFlag flag)
	{
		while (first != last)
		{
			Module1.b(first);
			first = (Point3*)((byte*)first + 12);
		}
	}

	internal static unsafe CharPointerHolder* Identity(CharPointerHolder* value)
	{
		return value;
	}

	internal static unsafe sbyte** Identity2(sbyte** value)
	{
		return value;
	}

	internal static unsafe void* AllocateAligned(uint size)
	{
		// Asks for 35 extra bytes: up to 31 to reach a 32-byte boundary plus 4 for the stored
		// word. If size + 35 wraps, the sum is not above size and uint.MaxValue is requested
		// instead.
		uint padded = size + 35u;
		uint result;
		if (padded > size)
		{
			result = padded;
		}
		else
		{
			result = uint.MaxValue;
		}
		padded = result;
		uint raw = (uint)Module1.due(padded);
		if (raw != 0u)
		{
			// Adding 35 and masking with 0xFFFFFFE0 rounds up to a 32-byte boundary at least 4
			// bytes past raw, so the word just before the aligned block can hold raw. Example: raw
			// 0x1004 gives 0x1027, masked to 0x1020, and raw is stored at 0x101C. Addresses are
			// handled as 32-bit values.
			void* aligned = (void*)((raw + 35u) & 4294967264u);
			*(int*)((byte*)aligned - 4) = (int)raw;
			return aligned;
		}
		// A zero result from due leads to a call to j, then null is returned.
		Module1.j();
		return null;
	}

	internal static unsafe Header3* Identity(Header3* value)
	{
		return value;
	}

	internal static unsafe InitTag* Identity(InitTag* value)
	{
		return value;
	}

	internal static unsafe HeaderE* ResetHeader(HeaderE* header, InitTag tag)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		return header;
	}

	internal static unsafe void Skip(sbyte* first, sbyte* last, ByteRef* reference, Allocator tag)
	{
	}

	internal static unsafe char** Identity2(char** value)
	{
		return value;
	}

	internal static unsafe Item16* Identity2(Item16* value)
	{
		return value;
	}

	internal static unsafe int ElementCount16(Item16** begin, Item16** end, CountTag tag)
	{
		return *(int*)end - *(int*)begin >> 4;
	}

	/// <summary>
	/// Returns value as given; offset is not applied.
	/// </summary>
	internal static unsafe Item16* Identity(Item16* value, int offset)
	{
		return value;
	}

	internal static unsafe AllocatorStateA* Identity(AllocatorStateA* state, Allocator* allocator)
	{
		return state;
	}

	internal static unsafe void AssignPointer(Item16** target, Item16* value)
	{
		*target = value;
	}

	internal static unsafe Point3* Identity3(Point3* value)
	{
		return value;
	}

	internal static unsafe int ElementCount12(Point3** begin, Point3** end, CountTag tag)
	{
		return (*(int*)end - *(int*)begin) / 12;
	}

	internal static unsafe Point3* Identity(Point3* value, int offset)
	{
		return value;
	}

	internal static unsafe void AssignPointer(Point3** target, Point3* value)
	{
		*target = value;
	}

	internal static unsafe Record48* Identity3(Record48* value)
	{
		return value;
	}

	internal static unsafe int ElementCount48(Record48** begin, Record48** end, CountTag tag)
	{
		return (*(int*)end - *(int*)begin) / 48;
	}

	internal static unsafe Record48* Identity(Record48* value, int offset)
	{
		return value;
	}

	internal static unsafe void AssignPointer(Record48** target, Record48* value)
	{
		*target = value;
	}

	internal static unsafe ResultRef** Identity(ResultRef** value)
	{
		return value;
	}

	internal static unsafe EmptyAllocator* ResetHeader(EmptyAllocator* header, EmptyTag* tag)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	internal static unsafe Record48* UninitializedCopy(Point3* buffer, Record48* first, Record48* last, Record48* destination)
	{
		return Module1.a(first, last, destination, (EmptyTag*)buffer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SpanEquals(sbyte* left, uint leftLength, sbyte* right, uint rightLength)
	{
		// Unequal lengths fail at once; two empty spans compare equal without reading any byte.
		if (leftLength != rightLength)
		{
			return false;
		}
		uint remaining = leftLength;
		sbyte* current = right;
		if (leftLength != 0u)
		{
			byte leftByte = *(byte*)left;
			byte rightByte = *(byte*)right;
			int offset = (int)(left - right);
			for (;;)
			{
				if (leftByte != rightByte)
				{
					return false;
				}
				// Returning true at remaining 1 ends the scan after the last pair matches; a
				// mismatch anywhere returns false first.
				if (remaining == 1u)
				{
					return true;
				}
				remaining -= 1u;
				current = current + 1;
				leftByte = *(byte*)(current + offset);
				rightByte = *(byte*)current;
			}
		}
		return true;
	}

	internal static unsafe Record48* ReturnBeginAssign(Range48Writer* writer)
	{
		// Moves begin at +0 up to the write position at +4 and returns that position.
		Record48* position = *(Record48**)((byte*)writer + 4);
		*(Record48**)writer = position;
		return position;
	}

	internal static unsafe Range48Writer* InitializeRange(Range48Writer* writer, Record48* begin, EmptyTag* allocator)
	{
		*(Record48**)writer = begin;
		*(Record48**)((byte*)writer + 4) = begin;
		*(EmptyTag**)((byte*)writer + 8) = allocator;
		return writer;
	}

	internal static unsafe Point3* ReturnBeginAssign(PointList* list)
	{
		// Once begin equals the write position, DestroyRange over this list walks an empty range,
		// so the points built so far are kept rather than destroyed.
		Point3* position = *(Point3**)((byte*)list + 4);
		*(Point3**)list = position;
		return position;
	}

	internal static unsafe void DestroyRange(PointList* list)
	{
		// Destroys each 12-byte element from begin up to the write position at +4, that is, only
		// what PushBack built since the last InitializeRange or ReturnBeginAssign.
		Point3* end = *(Point3**)((byte*)list + 4);
		Point3* current = *(Point3**)list;
		while (current != end)
		{
			Module1.b(current);
			current = (Point3*)((byte*)current + 12);
		}
	}

	internal static unsafe PointList* InitializeRange(PointList* list, Point3* begin, Allocator4* allocator)
	{
		*(Point3**)list = begin;
		*(Point3**)((byte*)list + 4) = begin;
		*(Allocator4**)((byte*)list + 8) = allocator;
		return list;
	}

	internal static unsafe Item16* ReturnBeginAssign(Range16Writer* writer)
	{
		Item16* position = *(Item16**)((byte*)writer + 4);
		*(Item16**)writer = position;
		return position;
	}

	internal static unsafe void Skip(Range16Writer* writer)
	{
	}

	internal static unsafe Range16Writer* InitializeRange(Range16Writer* writer, Item16* begin, Allocator16* allocator)
	{
		*(Item16**)writer = begin;
		*(Item16**)((byte*)writer + 4) = begin;
		*(Allocator16**)((byte*)writer + 8) = allocator;
		return writer;
	}

	internal static unsafe HeaderH* ResetHeader(HeaderH* header)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		return header;
	}

	internal static unsafe AllocatorState* Identity2(AllocatorState* value)
	{
		return value;
	}

	internal static unsafe uint GetEndOffset(FrameContext* context)
	{
		return (uint)(*(int*)((byte*)context + 4));
	}

	internal static unsafe Point3* Identity(Point3* value)
	{
		return value;
	}

	internal static unsafe Record48* Identity(Record48* value)
	{
		return value;
	}

	internal static unsafe ByteRef* Identity2(ByteRef* value)
	{
		return value;
	}

	internal static unsafe void Skip(ByteSpan* target, ByteSpan* source, CopyFlag flag)
	{
	}

	internal static unsafe NativeHandle* Identity2(NativeHandle* value)
	{
		return value;
	}

	internal static unsafe int ElementCount16(NativeHandle** begin, NativeHandle** end, CountTag tag)
	{
		return *(int*)end - *(int*)begin >> 4;
	}

	internal static unsafe NativeHandle* Identity(NativeHandle* value, int offset)
	{
		return value;
	}

	internal static unsafe void AssignPointer(NativeHandle** target, NativeHandle* value)
	{
		*target = value;
	}

	internal static unsafe CharBuffer2* Identity(CharBuffer2* value)
	{
		return value;
	}

	internal static unsafe NativeLock* SetKey(NativeLock* lockRef, CharBuffer2* key)
	{
		*(CharBuffer2**)lockRef = key;
		return lockRef;
	}

	internal static unsafe NativeToken* Identity(NativeToken* value)
	{
		return value;
	}

	internal static unsafe FrameRef* InsertNode(FrameContext* context, FrameRef* result, ArgBlock args, Cursor3* cursor, NativeLock* key, NativeToken* token)
	{
		// a builds a node from the cursor, key and token; its stored value starts 16 bytes in, the
		// same offset FindInsertPoint compares, and the second call receives result, args, that
		// value and the node itself. result is returned as passed.
		ResultRef* node = Module1.a((Handle*)context, cursor, key, token);
		Module1.a(context, result, args, (FrameTail*)((byte*)node + 16), node);
		return result;
	}

	internal static unsafe ValueHolder2* ResetWithValue(ValueHolder2* holder, Allocator3 allocator, Header3* header, Allocator3* source, AllocatorState* state)
	{
		Allocator3 copy = *source;
		*(int*)holder = 0;
		*(int*)((byte*)holder + 4) = 0;
		return holder;
	}

	internal static unsafe void DestroyElement(CountRef* allocator, NativeHandle* item)
	{
		Module1.e(item);
	}

	internal static unsafe void DestroyElement(Allocator4* allocator, Point3* point)
	{
		Module1.b(point);
	}

	internal static unsafe void PushBack(Range16Writer* writer, Item16* value)
	{
		// Copies value into the slot at the write position, then advances the word at +4 by 16
		// bytes; the advance happens only after the copy returns, so a copy that throws is not
		// counted as built.
		Module1.CopyEntryValue(*(Item16**)((byte*)writer + 4), value);
		*(int*)((byte*)writer + 4) = *(int*)((byte*)writer + 4) + 16;
	}

	internal static unsafe void PushBack(PointList* list, Point3* point)
	{
		// MoveAssign empties the source point, then the write position moves 12 bytes.
		Module1.MoveAssign(*(Point3**)((byte*)list + 4), point);
		*(int*)((byte*)list + 4) = *(int*)((byte*)list + 4) + 12;
	}

	internal static unsafe void PushBack(Range48Writer* writer, Record48* record)
	{
		// b builds the record at the write position, then the position moves 48 bytes.
		Module1.b(*(Record48**)((byte*)writer + 4), record);
		*(int*)((byte*)writer + 4) = *(int*)((byte*)writer + 4) + 48;
	}

	internal static unsafe EmptyTag* Identity(EmptyTag* value)
	{
		return value;
	}

	internal static unsafe HeaderG* ResetHeader(HeaderG* header, Allocator3 allocator, EmptyTag* tag)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	internal static unsafe void* ReleaseArray(Point3* point, uint flags)
	{
		// b always runs on point; bit 0 of flags decides whether its 12 bytes are then passed to
		// a. The pointer is returned in both cases.
		Module1.b(point);
		if ((flags & 1u) != 0u)
		{
			Module1.a((void*)point, 12u);
		}
		return point;
	}

	internal static unsafe NativeHandle* BeginAssign(Range16* range)
	{
		NativeHandle* position = *(NativeHandle**)((byte*)range + 4);
		*(NativeHandle**)range = position;
		return position;
	}

	internal static unsafe void DestroyRange(Range16* range)
	{
		// Destroys the 16-byte elements between begin and the write position; after BeginAssign
		// this range is empty.
		NativeHandle* end = *(NativeHandle**)((byte*)range + 4);
		NativeHandle* current = *(NativeHandle**)range;
		while (current != end)
		{
			Module1.e(current);
			current = (NativeHandle*)((byte*)current + 16);
		}
	}

	internal static unsafe Range16* InitializeRange(Range16* range, NativeHandle* begin, CountRef* allocator)
	{
		*(NativeHandle**)range = begin;
		*(NativeHandle**)((byte*)range + 4) = begin;
		*(CountRef**)((byte*)range + 8) = allocator;
		return range;
	}

	internal static unsafe void PushBack(Range16* range, NativeHandle* item)
	{
		Module1.b(*(NativeHandle**)((byte*)range + 4), item);
		*(int*)((byte*)range + 4) = *(int*)((byte*)range + 4) + 16;
	}

	internal static unsafe NativeLock* SetKey2(NativeLock* lockRef, CharBuffer2* key)
	{
		*(CharBuffer2**)lockRef = key;
		return lockRef;
	}

	internal static unsafe Cursor3* Identity(Cursor3* value)
	{
		return value;
	}

	internal static unsafe NativeLock* Identity2(NativeLock* value)
	{
		return value;
	}

	internal static unsafe NativeToken* Identity2(NativeToken* value)
	{
		return value;
	}

	internal static unsafe FrameRef* Identity(FrameRef* value)
	{
		return value;
	}

	internal static unsafe bool* Identity(bool* value)
	{
		return value;
	}

	internal static unsafe FrameRef* Identity2(FrameRef* value)
	{
		return value;
	}

	internal static unsafe Allocator3* Identity(Allocator3* value)
	{
		return value;
	}

	internal static unsafe HeaderE* ResetHeader(HeaderE* header, Allocator3 allocator, AllocatorState* state)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		return header;
	}

	internal static unsafe ResultRef* FindInsertPoint(FrameContext* context, FrameTail* tail, FrameContext.ContextItem item, CopyFlag flag)
	{
		// Delegates to a with context reinterpreted as Handle; item and flag are not passed on.
		return Module1.a((Handle*)context, tail);
	}

	internal static unsafe Item16* Identity3(Item16* value)
	{
		return value;
	}

	internal static unsafe void CopyElements(Allocator16* allocator, Item16* target, Item16* source)
	{
		Module1.CopyEntryValue(target, source);
	}

	internal static unsafe Point3* Identity2(Point3* value)
	{
		return value;
	}

	internal static unsafe void MoveElements(Allocator4* allocator, Point3* target, Point3* source)
	{
		Module1.MoveAssign(target, source);
	}

	internal static unsafe Record48* Identity2(Record48* value)
	{
		return value;
	}

	internal static unsafe void CopyElements(EmptyTag* allocator, Record48* target, Record48* source)
	{
		Module1.b(target, source);
	}

	internal static unsafe void PushBack2(Range16Writer* writer, Item16* value)
	{
		Module1.CopyEntryValue(*(Item16**)((byte*)writer + 4), value);
		*(int*)((byte*)writer + 4) = *(int*)((byte*)writer + 4) + 16;
	}

	internal static unsafe ArgBlock* ResetWithDestroy(ArgBlock* block)
	{
		Module1.b((GuardBase*)block);
		return block;
	}

	internal static unsafe ArgBlock* ResetHeader(ArgBlock* block)
	{
		*(int*)block = 0;
		return block;
	}

	internal static unsafe void ForwardAssign(Handle* handle, ResultRef* block)
	{
		Module1.FreeBlock((AllocatorState*)handle, block);
	}

	internal static unsafe Point3* MoveAssign(Point3* target, Point3* source)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
		return target;
	}

	internal static unsafe GuardBase* ResetHeader(GuardBase* guard)
	{
		*(int*)guard = 0;
		return guard;
	}

	internal static unsafe void MoveConstruct(Point3* target, Point3* source, Allocator tag)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	internal static unsafe void Skip(EmptyAllocator* target, EmptyAllocator* source)
	{
	}

	internal static unsafe NativeHandle* Identity(NativeHandle* value)
	{
		return value;
	}

	internal static unsafe void MoveRange(CountRef* allocator, NativeHandle* target, NativeHandle* source)
	{
		Module1.b(target, source);
	}

	internal static unsafe NativeLock* SetKey(NativeLock* lockRef, KeyTag tag, CharBuffer2* key)
	{
		*(CharBuffer2**)lockRef = key;
		return lockRef;
	}

	internal static unsafe FrameTail* Identity(FrameTail* value)
	{
		return value;
	}

	internal static unsafe void PushBack2(Range48Writer* writer, Record48* record)
	{
		Module1.b(*(Record48**)((byte*)writer + 4), record);
		*(int*)((byte*)writer + 4) = *(int*)((byte*)writer + 4) + 48;
	}

	internal static unsafe EmptyTag* Identity3(EmptyTag* value)
	{
		return value;
	}

	internal static unsafe FrameRef* ResetWithDestroy(FrameRef* frame)
	{
		Module1.b((GuardBase*)frame);
		return frame;
	}

	internal static unsafe uint GetMaxCount48(FrameContext* context)
	{
		// Returns 76695844, the bound also used by ScaleBy56Saturating, whatever context holds.
		return 76695844u;
	}

	internal static unsafe uint GetMaxCount48(AllocatorState* allocator)
	{
		return 76695844u;
	}

	internal static unsafe NativeToken* Identity(NativeToken* value, KeyTag tag)
	{
		return value;
	}

	internal static unsafe KeyWrap* SetKey(KeyWrap* wrap, CharBuffer2* key)
	{
		*(CharBuffer2**)wrap = key;
		return wrap;
	}

	internal static unsafe ResultRef* Identity(FrameContext* context, ResultRef* result, FrameTail* tail)
	{
		return result;
	}

	internal static unsafe Record48* Identity4(Record48* value)
	{
		return value;
	}

	internal static unsafe void MoveRange(EmptyTag* allocator, Record48* target, Record48* source)
	{
		Module1.b(target, source);
	}

	internal static unsafe NativeLock* Identity(NativeLock* value)
	{
		return value;
	}

	internal static unsafe CharBuffer2* GetKey(NativeLock* lockRef)
	{
		return *(CharBuffer2**)lockRef;
	}

	internal static unsafe CharBuffer2* Identity2(CharBuffer2* value)
	{
		return value;
	}

	internal static unsafe uint ComputeSize12(BlockEntry* entry)
	{
		// The byte span between the words at +32 and +28, divided by 12 and multiplied back
		// (dropping any partial element), plus 38 fixed bytes. Example: 5 elements span 60 bytes,
		// giving 98.
		return (uint)((*(int*)((byte*)entry + 28 + 4) - *(int*)((byte*)entry + 28)) / 12 * 12 + 38);
	}

	internal static unsafe uint ComputeSize16(Layout16* layout)
	{
		// Same formula with 16-byte elements: 4 elements give 64 + 38 = 102.
		return (uint)((*(int*)((byte*)layout + 28 + 4) - *(int*)((byte*)layout + 28) >> 4) * 16 + 38);
	}

	internal static unsafe uint GetSerializedSize12(BlockEntry* entry)
	{
		return Module1.ComputeSize12(entry);
	}

	internal static unsafe uint GetSerializedSize40(EffectStore* store)
	{
		// The same size Serialize40 adds to the buffer length before writing.
		return Module1.bpk(store);
	}

	internal static unsafe uint GetSerializedSize12(ContourBuffer* buffer)
	{
		return Module1.bqc(buffer);
	}

	internal static unsafe uint GetSerializedSize16(Layout16* layout)
	{
		return Module1.ComputeSize16(layout);
	}

	internal static unsafe uint GetSerializedSize40(Writer40* writer)
	{
		return Module1.bqi(writer);
	}

	internal static unsafe uint GetSerializedSize12(Writer12* writer)
	{
		return Module1.bpc(writer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool Serialize40(EffectStore* store, ByteBuffer* buffer)
	{
		// The size from bpk is added to the buffer's current byte length (word at +4 minus word at
		// +0) and passed to e before any write.
		uint size = Module1.bpk(store);
		Module1.e(buffer, (uint)(*(int*)((byte*)buffer + 4) - *(int*)buffer) + size);
		// The output is framed by the same integer constant at start and end, with 1f and the
		// element count written between the opening constant and the elements.
		Module1.a(684521694, buffer);
		Module1.a(1f, buffer);
		// The count is the byte span divided by 40, narrowed to short.
		Module1.a((short)((*(int*)((byte*)store + 4) - *(int*)store) / 40), buffer);
		int index = 0;
		// Each pass rereads the store's begin and recomputes the count, adding a running offset of
		// 40 bytes per element; the first element a fails on stops the method with false, and no
		// closing constant is written.
		int data = *(int*)store;
		if (0 < (*(int*)((byte*)store + 4) - data) / 40)
		{
			int offset = 0;
			do
			{
				if (!Module1.a(offset + data, buffer))
				{
					return false;
				}
				index++;
				offset += 40;
				data = *(int*)store;
			}
			while (index < (*(int*)((byte*)store + 4) - data) / 40);
		}
		Module1.a(684521694, buffer);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool Serialize12(ContourBuffer* contours, ByteBuffer* buffer)
	{
		// Same framing as Serialize40 with 12-byte elements, sized by bqc.
		uint size = Module1.bqc(contours);
		Module1.e(buffer, (uint)(*(int*)((byte*)buffer + 4) - *(int*)buffer) + size);
		Module1.a(684521694, buffer);
		Module1.a(1f, buffer);
		Module1.a((short)((*(int*)((byte*)contours + 4) - *(int*)contours) / 12), buffer);
		int index = 0;
		int data = *(int*)contours;
		if (0 < (*(int*)((byte*)contours + 4) - data) / 12)
		{
			int offset = 0;
			do
			{
				if (!Module1.a(offset + data, buffer))
				{
					return false;
				}
				index++;
				offset += 12;
				data = *(int*)contours;
			}
			while (index < (*(int*)((byte*)contours + 4) - data) / 12);
		}
		Module1.a(684521694, buffer);
		return true;
	}

	internal static unsafe Vector32* ResetVector(Vector32* vector)
	{
		*(float*)((byte*)vector + 8) = 0f;
		*(float*)((byte*)vector + 4) = 0f;
		*(float*)vector = 0f;
		return vector;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool Serialize40(Writer40* writer, ByteBuffer* buffer)
	{
		// Writes the same frame as the store overload, but without the sizing call to e before the
		// first write.
		Module1.a(684521694, buffer);
		Module1.a(1f, buffer);
		Module1.a((short)((*(int*)((byte*)writer + 4) - *(int*)writer) / 40), buffer);
		int index = 0;
		int data = *(int*)writer;
		if (0 < (*(int*)((byte*)writer + 4) - data) / 40)
		{
			int offset = 0;
			do
			{
				if (!Module1.a(offset + data, buffer))
				{
					return false;
				}
				index++;
				offset += 40;
				data = *(int*)writer;
			}
			while (index < (*(int*)((byte*)writer + 4) - data) / 40);
		}
		Module1.a(684521694, buffer);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool Serialize12(Writer12* writer, ByteBuffer* buffer)
	{
		// 12-byte version of the frame above, also without the sizing step.
		Module1.a(684521694, buffer);
		Module1.a(1f, buffer);
		Module1.a((short)((*(int*)((byte*)writer + 4) - *(int*)writer) / 12), buffer);
		int index = 0;
		int data = *(int*)writer;
		if (0 < (*(int*)((byte*)writer + 4) - data) / 12)
		{
			int offset = 0;
			do
			{
				if (!Module1.a(offset + data, buffer))
				{
					return false;
				}
				index++;
				offset += 12;
				data = *(int*)writer;
			}
			while (index < (*(int*)((byte*)writer + 4) - data) / 12);
		}
		Module1.a(684521694, buffer);
		return true;
	}

	internal static unsafe Writer40* ElementAt12(Writer12* writer, uint index)
	{
		// Address of element index in 12-byte steps from the begin pointer at +0, typed as
		// Writer40; index 2 gives begin + 24.
		return (Writer40*)(*(byte**)writer + index * 12u);
	}
}
