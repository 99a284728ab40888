using System;
using System.Runtime.InteropServices;
using System.Text;

internal partial class Module1
{
	/// <summary>
	/// Destroys the Element8Vector at the start of each 20-byte record in [first, last). An empty
	/// range does nothing.
	/// </summary>
	internal static unsafe void DestroyElement20SpanTagged(Element20* first, Element20* last, RecordCell* allocator, CopyFlag flag)
	{
		if (first != last)
		{
			do
			{
				DestroyElement8Vector((Element8Vector*)first);
				first = (Element20*)((byte*)first + 20);
			}
			while (first != last);
		}
	}

	internal static unsafe void NoOpElement8SpanWithAlloc(Element8* first, Element8* last, FloatCell* cell, Allocator allocator)
	{
	}

	/// <summary>
	/// Byte size of count 8-byte elements, saturated instead of wrapped. 0x1FFFFFFF is the largest
	/// count whose size (0xFFFFFFF8) fits in a uint. For 0x20000000 the shift would wrap to 0, so
	/// uint.MaxValue is returned and the allocation fails.
	/// </summary>
	internal static uint Element8ByteCount(uint count)
	{
		uint bytes = count << 3;
		uint result = ((0x1FFFFFFF >= count) ? bytes : uint.MaxValue);
		bytes = result;
		return bytes;
	}

	/// <summary>
	/// The pointers are read as 32-bit ints, so these counts assume a 32-bit process. The byte
	/// distance divided by the 20-byte stride gives the element count: 60 bytes apart is 3.
	/// </summary>
	internal static unsafe int CountElement20Between(Element20** first, Element20** last)
	{
		return (int)((long)(*(int*)last - *(int*)first) / 20L);
	}

	internal static unsafe int CountElement48Between(Element48** first, Element48** last)
	{
		return (int)((long)(*(int*)last - *(int*)first) / 48L);
	}

	/// <summary>
	/// Both state arguments are default-constructed and carry no data; they only select the
	/// overload.
	/// </summary>
	internal static unsafe Element8* UninitCopyElement8Range(Element8* first, Element8* last, Element8* destination, FloatCell* allocator)
	{
		AllocatorStateA stateA = default(AllocatorStateA);
		AllocatorStateB stateB = default(AllocatorStateB);
		return UninitCopyElement8RangeGuarded(first, last, destination, allocator, stateB, stateA);
	}

	internal static unsafe int CountElement8Between(Element8** first, Element8** last)
	{
		// The 8-byte stride makes the division a shift: 24 bytes apart >> 3 gives 3.
		return (int)((long)(*(int*)last - *(int*)first) >> 3);
	}

	/// <summary>
	/// Copies the current end (offset 4) into the start (offset 0), making the range empty. After
	/// that a later release destroys nothing.
	/// </summary>
	internal static unsafe Element8* ReadAndAssignFloatRange(FloatRange* range)
	{
		Element8* current = *(Element8**)((byte*)range + 4);
		*(Element8**)range = current;
		return current;
	}

	internal static unsafe void ReleaseFloatRange(FloatRange* range)
	{
	}

	/// <summary>
	/// Range layout: start at 0, current end at 4, allocator at 8. Both pointers start at first, so
	/// the range begins empty.
	/// </summary>
	internal static unsafe FloatRange* InitFloatRange(FloatRange* range, Element8* first, FloatCell* allocator)
	{
		*(Element8**)range = first;
		*(Element8**)((byte*)range + 4) = first;
		*(FloatCell**)((byte*)range + 8) = allocator;
		return range;
	}

	internal static unsafe Element48* ReadAndAssignBlockRange(BlockRange2* range)
	{
		Element48* current = *(Element48**)((byte*)range + 4);
		*(Element48**)range = current;
		return current;
	}

	internal static unsafe void ReleaseBlockRange(BlockRange2* range)
	{
		DestroyElement48Span(*(Element48**)range, *(Element48**)((byte*)range + 4), *(BlockCell**)((byte*)range + 8));
	}

	internal static unsafe BlockRange2* InitBlockRange(BlockRange2* range, Element48* first, BlockCell* allocator)
	{
		*(Element48**)range = first;
		*(Element48**)((byte*)range + 4) = first;
		*(BlockCell**)((byte*)range + 8) = allocator;
		return range;
	}

	internal static unsafe Element20* ReadAndAssignRecordRange(RecordRange2* range)
	{
		Element20* current = *(Element20**)((byte*)range + 4);
		*(Element20**)range = current;
		return current;
	}

	/// <summary>
	/// Destroys records from first up to the current end. These are the records this range has
	/// constructed so far.
	/// </summary>
	internal static unsafe void ReleaseRecordRange(RecordRange2* range)
	{
		Element20* first = *(Element20**)range;
		Element20* last = *(Element20**)((byte*)range + 4);
		if (first != last)
		{
			do
			{
				DestroyElement8Vector((Element8Vector*)first);
				first = (Element20*)((byte*)first + 20);
			}
			while (first != last);
		}
	}

	internal static unsafe RecordRange2* InitRecordRange(RecordRange2* range, Element20* first, RecordCell* allocator)
	{
		*(Element20**)range = first;
		*(Element20**)((byte*)range + 4) = first;
		*(RecordCell**)((byte*)range + 8) = allocator;
		return range;
	}

	/// <summary>
	/// Move-assign for a 12-byte header of three ints. The self check matters: without it the
	/// target would release the buffer it is about to take. The source is zeroed afterwards, so
	/// destroying it later frees nothing.
	/// </summary>
	internal static unsafe EffectStore* MoveAssignEffectStore(EffectStore* target, EffectStore* source)
	{
		if (target != source)
		{
			// Releases the target's old contents before its fields are overwritten. Otherwise that
			// memory would have no owner.
			ReleaseEffectStore(target);
			*(int*)target = *(int*)source;
			*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
			*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
			*(int*)source = 0;
			*(int*)((byte*)source + 4) = 0;
			*(int*)((byte*)source + 8) = 0;
		}
		return target;
	}

	internal static unsafe void NoOpTagNode(TagA* tag, NodeHandle2* node)
	{
	}

	/// <summary>
	/// Move-construct: the target is assumed uninitialized, so nothing is released first. The
	/// source is left zeroed, which is the empty state.
	/// </summary>
	internal static unsafe void MoveConstructEffectStore(EffectStore* target, EffectStore* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	internal static unsafe Element20* IdentityElement20(Element20* element)
	{
		return element;
	}

	internal static unsafe Element48* IdentityElement48(Element48* element)
	{
		return element;
	}

	/// <summary>
	/// Constructs the new block at the current end, then advances the end by 48. The slot must
	/// already lie within allocated capacity.
	/// </summary>
	internal static unsafe void AppendDefaultBlock(BlockRange2* range)
	{
		InitElement48(*(Element48**)((byte*)range + 4));
		*(int*)((byte*)range + 4) = *(int*)((byte*)range + 4) + 48;
	}

	/// <summary>
	/// Writes the two zero floats before advancing the end by one 8-byte element.
	/// </summary>
	internal static unsafe void AppendDefaultFloat(FloatRange* range)
	{
		Element8* item = *(Element8**)((byte*)range + 4);
		*(float*)((byte*)item + 4) = 0f;
		*(float*)item = 0f;
		*(int*)((byte*)range + 4) += 8;
	}

	internal static unsafe void DestroyElement20(RecordCell* allocator, Element20* element)
	{
		DestroyElement8Vector((Element8Vector*)element);
	}

	internal static unsafe Element20* IdentityElement20B(Element20* element)
	{
		return element;
	}

	internal static unsafe int CountElement20BetweenTagged(Element20** first, Element20** last, CountTag tag)
	{
		return (int)((long)(*(int*)last - *(int*)first) / 20L);
	}

	internal static unsafe Element20* OffsetElement20(Element20* element, int offset)
	{
		return element;
	}

	internal static unsafe void SetElement20Pointer(Element20** slot, Element20* element)
	{
		*slot = element;
	}

	internal static unsafe Element48* IdentityElement48B(Element48* element)
	{
		return element;
	}

	internal static unsafe int CountElement48BetweenTagged(Element48** first, Element48** last, CountTag tag)
	{
		return (int)((long)(*(int*)last - *(int*)first) / 48L);
	}

	internal static unsafe Element48* OffsetElement48(Element48* element, int offset)
	{
		return element;
	}

	internal static unsafe void SetElement48Pointer(Element48** slot, Element48* element)
	{
		*slot = element;
	}

	internal static unsafe Element8* IdentityElement8B(Element8* element)
	{
		return element;
	}

	internal static unsafe int CountElement8BetweenTagged(Element8** first, Element8** last, CountTag tag)
	{
		return (int)((long)(*(int*)last - *(int*)first) >> 3);
	}

	internal static unsafe Element8* OffsetElement8(Element8* element, int offset)
	{
		return element;
	}

	internal static unsafe AllocatorTag* InitElement8Guard(AllocatorTag* tag, Element8** first, Element8** last)
	{
		return tag;
	}

	internal static unsafe void SetElement8Pointer(Element8** slot, Element8* element)
	{
		*slot = element;
	}

	internal static unsafe EffectStore* IdentityEffectStore(EffectStore* store)
	{
		return store;
	}

	internal static unsafe void NoOpNodeHandlePair(NodeHandle2* first, NodeHandle2* second)
	{
	}

	/// <summary>
	/// Always destroys the record's inner vector. Its 20 bytes are freed only when bit 0 of flags
	/// is set, so callers without that bit keep the storage.
	/// </summary>
	internal static unsafe void* DeleteElement20(Element20* element, uint flags)
	{
		DestroyElement8Vector((Element8Vector*)element);
		if ((flags & 1u) != 0u)
		{
			DeleteSized(element, 20u);
		}
		return element;
	}

	internal static unsafe void DestructElement20(Element20* element)
	{
		DestroyElement8Vector((Element8Vector*)element);
	}

	internal static unsafe Element8* IdentityElement8(Element8* element)
	{
		return element;
	}

	internal static unsafe Element20* IdentityElement20C(Element20* element)
	{
		return element;
	}

	internal static unsafe Element48* IdentityElement48C(Element48* element)
	{
		return element;
	}

	internal static unsafe Element8* IdentityElement8C(Element8* element)
	{
		return element;
	}

	internal static unsafe void ConstructElement48(BlockCell* allocator, Element48* element)
	{
		InitElement48(element);
	}

	/// <summary>
	/// Default element: both floats set to 0.
	/// </summary>
	internal static unsafe void ConstructElement8(FloatCell* allocator, Element8* element)
	{
		*(float*)((byte*)element + 4) = 0f;
		*(float*)element = 0f;
	}

	/// <summary>
	/// The copy is made before the end advances, so a range release covers only constructed blocks.
	/// </summary>
	internal static unsafe void AppendBlockCopy(BlockRange2* range, Element48* element)
	{
		CopyConstructElement48(*(Element48**)((byte*)range + 4), element);
		*(int*)((byte*)range + 4) = *(int*)((byte*)range + 4) + 48;
	}

	internal static unsafe void NoOpNodeHandlePairTagged(NodeHandle2* first, NodeHandle2* second, Allocator allocator)
	{
	}

	internal static unsafe Element8* ZeroElement8(Element8* element)
	{
		*(float*)((byte*)element + 4) = 0f;
		*(float*)element = 0f;
		return element;
	}

	internal static unsafe Element20* IdentityElement20D(Element20* element)
	{
		return element;
	}

	internal static unsafe Element48* IdentityElement48D(Element48* element)
	{
		return element;
	}

	internal static unsafe void ConstructElement48Copy(BlockCell* allocator, Element48* target, Element48* source)
	{
		CopyConstructElement48(target, source);
	}

	internal static unsafe Element8* IdentityElement8D(Element8* element)
	{
		return element;
	}

	internal static unsafe Element8Vector* MoveFromElement8Vector(Element8Vector* target, Element8Vector* source)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
		return target;
	}

	internal static unsafe void MoveConstructElement8Vector(Element8Vector* target, Element8Vector* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	internal static unsafe void NoOpEmptyHeader2(EmptyHeader2* first, EmptyHeader2* second)
	{
	}

	internal static unsafe FloatCell* IdentityFloatCell(FloatCell* cell)
	{
		return cell;
	}

	internal static unsafe EmptyHeader2* InitEmptyHeader2(EmptyHeader2* header, FloatCell* allocator)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	internal static unsafe Element8Vector* IdentityElement8Vector(Element8Vector* vector)
	{
		return vector;
	}

	internal static unsafe FloatCell* IdentityFloatCellB(FloatCell* cell)
	{
		return cell;
	}

	internal static unsafe HeaderInit* ZeroInitHeader(HeaderInit* header, Allocator3 tag, FloatCell* allocator)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	/// <summary>
	/// Two ContourBuffers sit at offsets 0 and 12. Each is moved on its own with its own release of
	/// the old target contents.
	/// </summary>
	internal static unsafe Pair242* MoveAssignPair242(Pair242* target, Pair242* source)
	{
		MoveAssignContourBuffer((ContourBuffer*)target, (ContourBuffer*)source);
		MoveAssignContourBuffer((ContourBuffer*)((byte*)target + 12), (ContourBuffer*)((byte*)source + 12));
		return target;
	}

	internal static unsafe PairHeader* MoveAssignPairHeader(PairHeader* target, PairHeader* source)
	{
		MoveAssignElement20Vector((Element20Vector*)target, (Element20Vector*)source);
		return target;
	}

	/// <summary>
	/// Two int buffers sit at offsets 0 and 12.
	/// </summary>
	internal static unsafe LayoutPair* MoveAssignLayoutPair(LayoutPair* target, LayoutPair* source)
	{
		MoveIntBuffer((ChannelTail*)target, (ChannelTail*)source);
		MoveIntBuffer((ChannelTail*)((byte*)target + 12), (ChannelTail*)((byte*)source + 12));
		return target;
	}

	/// <summary>
	/// Returns the pointer one 20-byte stride before the end. The vector must not be empty;
	/// otherwise this points before the first element.
	/// </summary>
	internal static unsafe Element20* LastElement20(Element20Vector* vector)
	{
		return (Element20*)(*(int*)((byte*)vector + 4) - 20);
	}

	/// <summary>
	/// No bounds check. Example: index 3 gives first + 60 bytes. The product is computed in 32
	/// bits.
	/// </summary>
	internal static unsafe Element20* Element20At(Element20Vector* vector, uint index)
	{
		return (Element20*)((int)(index * 20) + *(int*)vector);
	}

	/// <summary>
	/// Each 20-byte record starts with an Element8Vector, which is destroyed in order. The end is
	/// then reset to first, which keeps the capacity so later appends reuse the storage.
	/// </summary>
	internal static unsafe void ClearElement20Vector(Element20Vector* vector)
	{
		Element20* first = *(Element20**)vector;
		Element20* last = *(Element20**)((byte*)vector + 4);
		if (first != last)
		{
			do
			{
				DestroyElement8Vector((Element8Vector*)first);
				first = (Element20*)((byte*)first + 20);
			}
			while (first != last);
		}
		*(int*)((byte*)vector + 4) = *(int*)vector;
	}

	internal static unsafe void ReserveElement20Vector(Element20Vector* vector, uint count)
	{
		// Capacity in elements is (capacity end at offset 8 minus first at offset 0) / 20. Only a
		// request above it reallocates, so reserving less never shrinks.
		if (count > (uint)(*(int*)((byte*)vector + 8) - *(int*)vector) / 20u)
		{
			// 214748364 is the largest count whose byte size fits in a uint: 214748364 * 20 =
			// 4294967280. Anything larger would wrap when multiplied.
			if (count > 214748364)
			{
				ThrowLengthError20();
			}
			ReallocateElement20Vector(vector, count);
		}
	}

	internal static unsafe void PushBackElement20(Element20Vector* vector, Element20* element)
	{
		EmplaceBackElement20(vector, element);
	}

	/// <summary>
	/// A vector is full when the last pointer (offset 4) equals the capacity end (offset 8). If it
	/// is full, the old end is passed as the insertion point so reallocation can place the new
	/// element there.
	/// </summary>
	internal static unsafe void EmplaceBackElement20(Element20Vector* vector, Element20* element)
	{
		uint end = (uint)(*(int*)((byte*)vector + 4));
		int hasRoom;
		if (*(int*)((byte*)vector + 8) == (int)end)
		{
			hasRoom = 0;
		}
		else
		{
			hasRoom = 1;
		}
		if ((byte)hasRoom != 0)
		{
			ConstructAtEndElement20(vector, element);
		}
		else
		{
			EmplaceReallocateElement20(vector, (Element20*)end, element);
		}
	}

	/// <summary>
	/// Same ownership transfer as the other move-assigns. The target's records are destroyed and
	/// freed before the three words are taken from the source.
	/// </summary>
	internal static unsafe Element20Vector* MoveAssignElement20Vector(Element20Vector* target, Element20Vector* source)
	{
		if (target != source)
		{
			TidyElement20Vector(target);
			*(int*)target = *(int*)source;
			*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
			*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
			*(int*)source = 0;
			*(int*)((byte*)source + 4) = 0;
			*(int*)((byte*)source + 8) = 0;
		}
		return target;
	}

	/// <summary>
	/// A buffer is empty when its first and last pointers (offsets 0 and 4) are equal.
	/// </summary>
	internal static unsafe bool IsContourBufferEmpty(ContourBuffer* buffer)
	{
		return *(int*)buffer == *(int*)((byte*)buffer + 4);
	}

	internal static unsafe ContourBuffer* MoveAssignContourBuffer(ContourBuffer* target, ContourBuffer* source)
	{
		if (target != source)
		{
			TidyContourBuffer(target);
			*(int*)target = *(int*)source;
			*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
			*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
			*(int*)source = 0;
			*(int*)((byte*)source + 4) = 0;
			*(int*)((byte*)source + 8) = 0;
		}
		return target;
	}

	internal static unsafe Element48* LastElement48(Element48Vector* vector)
	{
		// Requires a non-empty vector, as LastElement20 does.
		return (Element48*)(*(int*)((byte*)vector + 4) - 48);
	}

	/// <summary>
	/// No bounds check. Example: index 2 gives first + 96 bytes.
	/// </summary>
	internal static unsafe Element48* Element48At(Element48Vector* vector, uint index)
	{
		return (Element48*)((int)(index * 48) + *(int*)vector);
	}

	internal static unsafe void ClearElement48Vector(Element48Vector* vector)
	{
		// The vector itself is passed as the allocator argument. The end is reset to first after
		// the elements are destroyed, not before.
		DestroyElement48Span(*(Element48**)vector, *(Element48**)((byte*)vector + 4), (BlockCell*)vector);
		*(int*)((byte*)vector + 4) = *(int*)vector;
	}

	internal static unsafe void ReserveElement48Vector(Element48Vector* vector, uint count)
	{
		if (count > (uint)(*(int*)((byte*)vector + 8) - *(int*)vector) / 48u)
		{
			// 89478485 * 48 = 4294967280 is the largest multiple of 48 that fits in a uint, so
			// higher counts would overflow the byte size.
			if (count > 89478485)
			{
				ThrowLengthError48();
			}
			ReallocateElement48Vector(vector, count);
		}
	}

	internal static unsafe void PushBackElement48(Element48Vector* vector, Element48* element)
	{
		EmplaceBackElement48(vector, element);
	}

	/// <summary>
	/// With room, the copy is built in place first and the end is advanced by 48 bytes only
	/// afterwards. The new slot therefore counts as live only once it is constructed.
	/// </summary>
	internal static unsafe void EmplaceBackElement48(Element48Vector* vector, Element48* element)
	{
		uint end = (uint)(*(int*)((byte*)vector + 4));
		int hasRoom;
		if (*(int*)((byte*)vector + 8) == (int)end)
		{
			hasRoom = 0;
		}
		else
		{
			hasRoom = 1;
		}
		if ((byte)hasRoom != 0)
		{
			CopyConstructElement48((Element48*)end, element);
			*(int*)((byte*)vector + 4) = *(int*)((byte*)vector + 4) + 48;
		}
		else
		{
			EmplaceReallocateElement48(vector, (Element48*)end, element);
		}
	}

	internal static unsafe void ConstructAtEndElement48(Element48Vector* vector, Element48* element)
	{
		CopyConstructElement48(*(Element48**)((byte*)vector + 4), element);
		*(int*)((byte*)vector + 4) = *(int*)((byte*)vector + 4) + 48;
	}

	internal static unsafe Element48Vector* MoveAssignElement48Vector(Element48Vector* target, Element48Vector* source)
	{
		if (target != source)
		{
			TidyElement48Vector(target);
			*(int*)target = *(int*)source;
			*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
			*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
			*(int*)source = 0;
			*(int*)((byte*)source + 4) = 0;
			*(int*)((byte*)source + 8) = 0;
		}
		return target;
	}

	/// <summary>
	/// No bounds check. Example: index 4 gives first + 32 bytes.
	/// </summary>
	internal static unsafe Element8* Element8At(Element8Vector* vector, uint index)
	{
		return (Element8*)((int)(index * 8) + *(int*)vector);
	}

	internal static unsafe bool IsElement8VectorEmpty(Element8Vector* vector)
	{
		return *(int*)vector == *(int*)((byte*)vector + 4);
	}

	/// <summary>
	/// 8-byte float pairs need no destruction, so clearing only moves the end back to first.
	/// </summary>
	internal static unsafe void ClearElement8Vector(Element8Vector* vector)
	{
		*(int*)((byte*)vector + 4) = *(int*)vector;
	}

	internal static unsafe void ReserveElement8Vector(Element8Vector* vector, uint count)
	{
		if (count > (uint)(*(int*)((byte*)vector + 8) - *(int*)vector) >> 3)
		{
			// 536870911 (0x1FFFFFFF) * 8 = 4294967288, the same limit Element8ByteCount applies.
			if (count > 536870911)
			{
				ThrowLengthError8();
			}
			ReallocateElement8Vector(vector, count);
		}
	}

	internal static unsafe void PushBackElement8(Element8Vector* vector, Element8* element)
	{
		EmplaceBackElement8(vector, element);
	}

	internal static unsafe void PushBackElement8Alt(Element8Vector* vector, Element8* element)
	{
		EmplaceBackElement8Alt(vector, element);
	}

	internal static unsafe float* SecondFloat(Element8* element)
	{
		return (float*)((byte*)element + 4);
	}

	internal static unsafe float* FirstFloat(Element8* element)
	{
		return (float*)element;
	}

	internal static unsafe Element8* SetElement8(Element8* element, float first, float second)
	{
		*(float*)element = first;
		*(float*)((byte*)element + 4) = second;
		return element;
	}

	internal static unsafe NativeHandle* LastNativeHandle(EntryList2* list)
	{
		// Records here are 16 bytes apart, so the last one starts 16 bytes before the end. The
		// list must not be empty.
		return (NativeHandle*)(*(int*)((byte*)list + 4) - 16);
	}

	internal static unsafe void NoOpNullableSlot(NullableSlot* slot, RecordCell* allocator)
	{
	}

	/// <summary>
	/// False only when the end has reached capacity, meaning the next append must reallocate.
	/// </summary>
	internal static unsafe bool HasElement20Capacity(Element20Vector* vector)
	{
		int result;
		if (*(int*)((byte*)vector + 8) == *(int*)((byte*)vector + 4))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	internal static unsafe void MoveConstructElement20VectorB(Element20Vector* target, Element20Vector* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	internal static unsafe void NoOpDataLinkBuilder(DataLink* link, Builder* builder)
	{
	}

	internal static unsafe void MoveConstructContourBufferB(ContourBuffer* target, ContourBuffer* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	internal static unsafe void NoOpPairSlotBlock(PairSlot* slot, BlockCell* allocator)
	{
	}

	internal static unsafe bool HasElement48Capacity(Element48Vector* vector)
	{
		int result;
		if (*(int*)((byte*)vector + 8) == *(int*)((byte*)vector + 4))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	internal static unsafe void MoveConstructElement48VectorB(Element48Vector* target, Element48Vector* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	internal static unsafe bool HasElement8Capacity(Element8Vector* vector)
	{
		int result;
		if (*(int*)((byte*)vector + 8) == *(int*)((byte*)vector + 4))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	internal static unsafe void MoveConstructElement20Vector(Element20Vector* target, Element20Vector* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	internal static unsafe void MoveConstructContourBuffer(ContourBuffer* target, ContourBuffer* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	internal static unsafe void MoveConstructElement48Vector(Element48Vector* target, Element48Vector* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	internal static unsafe void NoOpNullableSlotPair(NullableSlot* first, NullableSlot* second)
	{
	}

	internal static unsafe void NoOpDataLinkPair(DataLink* first, DataLink* second)
	{
	}

	internal static unsafe void NoOpPairSlotPair(PairSlot* first, PairSlot* second)
	{
	}

	internal static unsafe Element20Vector* IdentityElement20Vector(Element20Vector* vector)
	{
		return vector;
	}

	internal static unsafe Element20Vector* IdentityElement20VectorB(Element20Vector* vector)
	{
		return vector;
	}

	internal static unsafe ContourBuffer* IdentityContourBuffer(ContourBuffer* buffer)
	{
		return buffer;
	}

	internal static unsafe ContourBuffer* IdentityContourBufferB(ContourBuffer* buffer)
	{
		return buffer;
	}

	internal static unsafe Element48Vector* IdentityElement48Vector(Element48Vector* vector)
	{
		return vector;
	}

	internal static unsafe Element48Vector* IdentityElement48VectorB(Element48Vector* vector)
	{
		return vector;
	}

	internal static unsafe Element8* IdentityElement8E(Element8* element)
	{
		return element;
	}

	internal static unsafe void NoOpRecordCellPair(RecordCell* first, RecordCell* second)
	{
	}

	internal static unsafe void NoOpBuilderPair(Builder* first, Builder* second)
	{
	}

	internal static unsafe void NoOpBlockCellPair(BlockCell* first, BlockCell* second)
	{
	}

	/// <summary>
	/// The vector itself serves as the allocator. The destination must be uninitialized storage
	/// with room for last - first records.
	/// </summary>
	internal static unsafe Element20* CopyElement20RangeTo(Element20Vector* vector, Element20* first, Element20* last, Element20* destination)
	{
		return UninitCopyElement20Range(first, last, destination, (RecordCell*)vector);
	}

	internal static unsafe Element48* CopyElement48RangeTo(Element48Vector* vector, Element48* first, Element48* last, Element48* destination)
	{
		return UninitCopyElement48Range(first, last, destination, (BlockCell*)vector);
	}

	internal static unsafe Element8* CopyElement8RangeTo(Element8Vector* vector, Element8* first, Element8* last, Element8* destination)
	{
		return UninitCopyElement8Range(first, last, destination, (FloatCell*)vector);
	}

	internal static unsafe void NoOpRecordCellTagged(RecordCell* first, RecordCell* second, Allocator allocator)
	{
	}

	internal static unsafe void NoOpBuilderTagged(Builder* first, Builder* second, Allocator allocator)
	{
	}

	internal static unsafe void NoOpBlockCellTagged(BlockCell* first, BlockCell* second, Allocator allocator)
	{
	}

	internal static unsafe RecordCell* IdentityRecordCell(RecordCell* cell)
	{
		return cell;
	}

	internal static unsafe Builder* IdentityBuilder(Builder* builder)
	{
		return builder;
	}

	internal static unsafe BlockCell* IdentityBlockCell(BlockCell* cell)
	{
		return cell;
	}

	/// <summary>
	/// Starts at 0 in the first word and 1 in the second, not all zeros.
	/// </summary>
	internal static unsafe CounterPair* InitCounterPair(CounterPair* pair)
	{
		*(int*)pair = 0;
		*(int*)((byte*)pair + 4) = 1;
		return pair;
	}

	/// <summary>
	/// Three zero words are the empty state that DestroyListHeaderA and the move functions expect.
	/// </summary>
	internal static unsafe ListHeaderA* InitListHeaderA(ListHeaderA* header)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	internal static unsafe void DestroyListHeaderA(ListHeaderA* header)
	{
		DestroyAqTreeList((AqTreeList*)header);
	}

	internal static unsafe ListHeaderB* InitListHeaderB(ListHeaderB* header)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	internal static unsafe void DestroyListHeaderB(ListHeaderB* header)
	{
		DestroyAqTreeList((AqTreeList*)header);
	}

	internal static unsafe ListHeaderC* InitListHeaderC(ListHeaderC* header)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	internal static unsafe void DestroyListHeaderC(ListHeaderC* header)
	{
		DestroyAqTreeList((AqTreeList*)header);
	}

	internal static unsafe ListHeaderD* InitListHeaderD(ListHeaderD* header)
	{
		*(int*)header = 0;
		*(int*)((byte*)header + 4) = 0;
		*(int*)((byte*)header + 8) = 0;
		return header;
	}

	internal static unsafe void DestroyListHeaderD(ListHeaderD* header)
	{
		DestroyAqTreeList((AqTreeList*)header);
	}

	internal static unsafe ListHeaderB* MoveAssignListHeaderB(ListHeaderB* target, ListHeaderB* source)
	{
		MoveAssignAqTreeList((AqTreeList*)target, (AqTreeList*)source);
		return target;
	}

	internal static unsafe ListHeaderA* MoveAssignListHeaderA(ListHeaderA* target, ListHeaderA* source)
	{
		MoveAssignAqTreeList((AqTreeList*)target, (AqTreeList*)source);
		return target;
	}

	internal static unsafe ListHeaderC* MoveAssignListHeaderC(ListHeaderC* target, ListHeaderC* source)
	{
		MoveAssignAqTreeList((AqTreeList*)target, (AqTreeList*)source);
		return target;
	}

	/// <summary>
	/// The tree list sits at offset 0 and the int vector at offset 12.
	/// </summary>
	internal static unsafe HeaderWithQe* MoveAssignHeaderWithQe(HeaderWithQe* target, HeaderWithQe* source)
	{
		MoveAssignAqTreeList((AqTreeList*)target, (AqTreeList*)source);
		MoveIntVector((BoolList*)((byte*)target + 12), (BoolList*)((byte*)source + 12));
		return target;
	}

	internal static unsafe ListHeaderD* MoveAssignListHeaderD(ListHeaderD* target, ListHeaderD* source)
	{
		MoveAssignAqTreeList((AqTreeList*)target, (AqTreeList*)source);
		return target;
	}

	/// <summary>
	/// Self-move is skipped so the list is not destroyed before it is read. The source is left as
	/// an empty list.
	/// </summary>
	internal static unsafe AqTreeList* MoveAssignAqTreeList(AqTreeList* target, AqTreeList* source)
	{
		if (target != source)
		{
			DestroyAqTreeList(target);
			*(int*)target = *(int*)source;
			*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
			*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
			*(int*)source = 0;
			*(int*)((byte*)source + 4) = 0;
			*(int*)((byte*)source + 8) = 0;
		}
		return target;
	}

	internal static unsafe void NoOpMapCoreRef(MapCore* map, MapRef* reference)
	{
	}

	internal static unsafe void MoveConstructAqTreeListB(AqTreeList* target, AqTreeList* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	internal static unsafe void MoveConstructAqTreeList(AqTreeList* target, AqTreeList* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	internal static unsafe void NoOpMapCorePair(MapCore* first, MapCore* second)
	{
	}

	internal static unsafe AqTreeList* IdentityAqTreeList(AqTreeList* list)
	{
		return list;
	}

	internal static unsafe AqTreeList* IdentityAqTreeListB(AqTreeList* list)
	{
		return list;
	}

	internal static unsafe void NoOpMapRefPair(MapRef* first, MapRef* second)
	{
	}

	internal static unsafe void NoOpMapRefTagged(MapRef* first, MapRef* second, Allocator allocator)
	{
	}

#if false // IdentityMapRef(MapRef*) stands in Module1.LinkTables.cs too, with the same body; that copy is built.
	internal static unsafe MapRef* IdentityMapRef(MapRef* reference)
	{
		return reference;
	}
#endif

	/// <summary>
	/// Only the list at offset 24 needs destruction; the scalar fields before it do not.
	/// </summary>
	internal static unsafe void DestroyEntry28(Entry28* entry)
	{
		DestroyAqTreeList((AqTreeList*)((byte*)entry + 24));
	}

	/// <summary>
	/// The six 4-byte scalars at offsets 0 to 20 are copied. Only the list at offset 24 owns
	/// memory, so only it is moved, and the source's list ends up empty.
	/// </summary>
	internal static unsafe Entry28* AssignEntry28(Entry28* target, Entry28* source)
	{
		*(float*)target = *(float*)source;
		*(float*)((byte*)target + 4) = *(float*)((byte*)source + 4);
		*(float*)((byte*)target + 8) = *(float*)((byte*)source + 8);
		*(int*)((byte*)target + 12) = *(int*)((byte*)source + 12);
		*(int*)((byte*)target + 16) = *(int*)((byte*)source + 16);
		*(float*)((byte*)target + 20) = *(float*)((byte*)source + 20);
		MoveAssignAqTreeList((AqTreeList*)((byte*)target + 24), (AqTreeList*)((byte*)source + 24));
		return target;
	}

	internal static unsafe bool IsNonNullEntry(NativeHandle* handle, NullableEntry* entry)
	{
		int result;
		if (entry != null)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	internal static unsafe bool IsAqTreeListEmpty(AqTreeList* list)
	{
		return *(int*)list == *(int*)((byte*)list + 4);
	}

	/// <summary>
	/// Zeroes six 4-byte fields at offsets 0 to 20: two ints, three floats and a final int.
	/// </summary>
	internal static unsafe Block20Init* InitBlock20(Block20Init* block)
	{
		*(int*)block = 0;
		*(int*)((byte*)block + 4) = 0;
		*(float*)((byte*)block + 16) = 0f;
		*(float*)((byte*)block + 12) = 0f;
		*(float*)((byte*)block + 8) = 0f;
		*(int*)((byte*)block + 20) = 0;
		return block;
	}

	/// <summary>
	/// Zeroes 17 floats at offsets 0 through 64, which is 68 bytes.
	/// </summary>
	internal static unsafe Matrix16Init* InitMatrix16(Matrix16Init* matrix)
	{
		*(float*)matrix = 0f;
		*(float*)((byte*)matrix + 4) = 0f;
		*(float*)((byte*)matrix + 8) = 0f;
		*(float*)((byte*)matrix + 20) = 0f;
		*(float*)((byte*)matrix + 16) = 0f;
		*(float*)((byte*)matrix + 12) = 0f;
		*(float*)((byte*)matrix + 32) = 0f;
		*(float*)((byte*)matrix + 28) = 0f;
		*(float*)((byte*)matrix + 24) = 0f;
		*(float*)((byte*)matrix + 36) = 0f;
		*(float*)((byte*)matrix + 40) = 0f;
		*(float*)((byte*)matrix + 52) = 0f;
		*(float*)((byte*)matrix + 48) = 0f;
		*(float*)((byte*)matrix + 44) = 0f;
		*(float*)((byte*)matrix + 64) = 0f;
		*(float*)((byte*)matrix + 60) = 0f;
		*(float*)((byte*)matrix + 56) = 0f;
		return matrix;
	}

	internal static unsafe IntCell* InitIntCell(IntCell* cell)
	{
		*(int*)cell = 0;
		return cell;
	}

	/// <summary>
	/// Three owned members sit at offsets 0, 12 and 24, each moved in turn.
	/// </summary>
	internal static unsafe FloatBlock* MoveAssignFloatBlock(FloatBlock* target, FloatBlock* source)
	{
		MoveAssignAqTreeList((AqTreeList*)target, (AqTreeList*)source);
		MoveIntVector((BoolList*)((byte*)target + 12), (BoolList*)((byte*)source + 12));
		MoveAssignPair((Point3*)((byte*)target + 24), (Point3*)((byte*)source + 24));
		return target;
	}

	/// <summary>
	/// count is in chars, so the byte count is count &lt;&lt; 1. Example: 5 chars copy 10 bytes.
	/// </summary>
	internal static unsafe char* CopyChars(char* destination, char* source, uint count)
	{
		return (char*)CopyMemory(destination, source, count << 1);
	}

	/// <summary>
	/// Converts a zero-terminated UTF-8 byte string to a managed string. A null pointer gives ""
	/// rather than an exception. The terminator is not copied.
	/// </summary>
	internal static unsafe string Utf8ToString(sbyte* text)
	{
		if (text == null)
		{
			return "";
		}
		sbyte* end = text;
		// Checks the first byte on its own so an empty string never reads past its terminator.
		if (*text != 0)
		{
			do
			{
				end++;
			}
			while (*end != 0);
		}
		// Sized from the scanned length, so an empty input makes a zero-length array and GetString
		// returns an empty string.
		byte[] bytes = new byte[(int)(end - text)];
		IntPtr source = new IntPtr(text);
		Marshal.Copy(source, bytes, 0, (int)(end - text));
		return Encoding.UTF8.GetString(bytes);
	}

	/// <summary>
	/// Empty inline state: length 0 at offset 16 and capacity 7, which is 8 inline chars including
	/// the terminator, with the first char set to the terminator. GetStringChars depends on
	/// capacity staying below 8 here.
	/// </summary>
	internal static unsafe void InitStringBuffer(StringBuffer2* buffer)
	{
		*(int*)((byte*)buffer + 16) = 0;
		*(int*)((byte*)buffer + 20) = 7;
		*(short*)buffer = 0;
	}

	/// <summary>
	/// Small-buffer string. A capacity (offset 20) below 8 means the characters sit inline at
	/// offset 0. Capacity 8 or more means offset 0 holds a pointer to heap storage.
	/// </summary>
	internal static unsafe char* GetStringChars(StringHeader* header)
	{
		char* chars = (char*)header;
		int isLarge = ((8 <= *(int*)((byte*)header + 20)) ? 1 : 0);
		if (isLarge != 0)
		{
			chars = *(char**)header;
		}
		return chars;
	}

	internal static unsafe char* CopyCharsAlt(char* destination, char* source, uint count)
	{
		return (char*)CopyMemory(destination, source, count << 1);
	}

	/// <summary>
	/// Counts 2-byte units up to a zero terminator. The byte distance is halved, so "ab" spans 4
	/// bytes and gives 2.
	/// </summary>
	internal static unsafe uint StringLength(char* text)
	{
		char* end = text;
		if (*(short*)text != 0)
		{
			do
			{
				end += 2L / (long)sizeof(char);
			}
			while (*(short*)end != 0);
		}
		return (uint)(int)((byte*)end - (byte*)text >> 1);
	}

	internal static unsafe CharPointerHolder* IdentityCharPointerHolder(CharPointerHolder* holder)
	{
		return holder;
	}

	internal static unsafe StringBuffer2* IdentityStringBuffer(StringBuffer2* buffer)
	{
		return buffer;
	}

	internal static unsafe StringHeader* IdentityStringHeader(StringHeader* header)
	{
		return header;
	}

	internal static unsafe CharPointerHolder* IdentityCharPointerHolderB(CharPointerHolder* holder)
	{
		return holder;
	}

	internal static unsafe IntHolder* InitIntHolder(IntHolder* holder)
	{
		*(int*)holder = 0;
		return holder;
	}

	internal static unsafe bool IsNonNullRef(NativeHandle* handle, NullableRef* reference)
	{
		int result;
		if (reference != null)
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
	/// Default: 0 at offset 0, -1 at offset 4, and both coordinates at 0.5, the midpoint of a
	/// 0-to-1 range.
	/// </summary>
	internal static unsafe CenterD* InitCenterD(CenterD* center)
	{
		*(int*)center = 0;
		*(int*)((byte*)center + 4) = -1;
		*(double*)((byte*)center + 8) = 0.5;
		*(double*)((byte*)center + 16) = 0.5;
		return center;
	}

	internal static unsafe BoundsHandle* IdentityBoundsHandle(BoundsHandle* handle)
	{
		return handle;
	}

	/// <summary>
	/// Same defaults as InitCenterD, but with 4-byte floats, so the second value is at offset 12
	/// rather than 16.
	/// </summary>
	internal static unsafe CenterF* InitCenterF(CenterF* center)
	{
		*(int*)center = 0;
		*(int*)((byte*)center + 4) = -1;
		*(float*)((byte*)center + 8) = 0.5f;
		*(float*)((byte*)center + 12) = 0.5f;
		return center;
	}

	internal static unsafe IdentityUg* GetIdentityUg(IdentityUg* value)
	{
		return value;
	}

	/// <summary>
	/// Same layout and defaults as InitCenterF.
	/// </summary>
	internal static unsafe CenterH* InitCenterH(CenterH* center)
	{
		*(int*)center = 0;
		*(int*)((byte*)center + 4) = -1;
		*(float*)((byte*)center + 8) = 0.5f;
		*(float*)((byte*)center + 12) = 0.5f;
		return center;
	}

	internal static unsafe IdentityUi* GetIdentityUi(IdentityUi* value)
	{
		return value;
	}
}
