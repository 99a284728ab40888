internal partial class Module1
{
	/// <summary>
	/// Releases the nodes in [first, last) through ReleaseNodeRange, passing the vector itself as
	/// the view that function takes; destination is passed through unchanged.
	/// </summary>
	internal static unsafe void DeallocateNodes(NodeVector* vector, NodeRange* first, NodeRange* last, NodeRange* destination)
	{
		ReleaseNodeRange(first, last, destination, (NodeVectorView*)vector);
	}

	/// <summary>
	/// Returns raw storage for count 16-byte nodes; the caller owns the block and nothing in it is
	/// initialized.
	/// </summary>
	internal static unsafe NodeRange* AllocateNodes(NodeVectorView* view, uint count)
	{
		// The size is 16 bytes per node. Above 268435455 nodes the product no longer fits in 32
		// bits, so the size saturates to uint.MaxValue instead of wrapping to a small value.
		uint num = count * 16u;
		if (268435455u < count)
		{
			num = uint.MaxValue;
		}
		void* result;
		// Requests of 4096 bytes or more go to AllocateAlignedBlock and smaller ones to
		// AllocatePage. For example, 300 nodes is 4800 bytes and takes the aligned path, while 10
		// nodes is 160 bytes and takes the page path.
		if (num >= 4096u)
		{
			result = AllocateAlignedBlock(num);
		}
		else
		{
			// A zero count yields null without calling either allocator, so callers must treat
			// null as an empty block.
			result = ((num == 0u) ? null : AllocatePage(num));
		}
		return (NodeRange*)result;
	}

	/// <summary>
	/// All of these helpers reinterpret the same address as another view type, with no copy and no
	/// offset.
	/// </summary>
	internal static unsafe NodeVectorHandle* ToNodeHandle(NodeVectorStorage* storage)
	{
		return (NodeVectorHandle*)storage;
	}

	internal static unsafe NodeVectorHandle* ViewAsNodeHandle(NodeVectorStorage* storage)
	{
		return (NodeVectorHandle*)storage;
	}

	internal static unsafe NodeVectorView* ToNodeVectorView(NodeVectorStorage* storage)
	{
		return (NodeVectorView*)storage;
	}

	internal static unsafe NodeRange** GetNodeSlot(NodeVectorSlot* slot)
	{
		// The slot's node pointer lives at byte offset 8, after two 4-byte fields.
		return (NodeRange**)((nint)slot + 8);
	}

	/// <summary>
	/// The tag does not change anything here; this behaves exactly like DeallocateNodes.
	/// </summary>
	internal static unsafe void DeallocateNodesTagged(NodeVector* vector, NodeRange* first, NodeRange* last, NodeRange* destination, AllocatorTag tag)
	{
		ReleaseNodeRange(first, last, destination, (NodeVectorView*)vector);
	}

	/// <summary>
	/// Computes the node count from the begin and end ints at offsets 4 and 8 of the range,
	/// dividing the byte span by 16. It writes that count to whichever output pointers are non-null
	/// and returns it, or 0 when both are null.
	/// </summary>
	internal static unsafe int GetNodeCountOut(NodeRange* range, int* first, int* second)
	{
		int result = 0;
		if (first != null)
		{
			int num = (*(int*)((nint)range + 4 + (nint)4) - *(int*)((nint)range + 4) >> 4);
			*first = num;
			result = num;
		}
		if (second != null)
		{
			int num = (*(int*)((nint)range + 4 + (nint)4) - *(int*)((nint)range + 4) >> 4);
			*second = num;
			result = num;
		}
		return result;
	}

	/// <summary>
	/// Same count as GetNodeCountOut: end minus begin in bytes, shifted right by 4, so a 48-byte
	/// span gives 3.
	/// </summary>
	internal static unsafe int NodeCount(NodeRange* range)
	{
		return *(int*)((nint)range + 4 + (nint)4) - *(int*)((nint)range + 4) >> 4;
	}

	/// <summary>
	/// Element index sits at the begin pointer (offset 4 of the range) plus index times 16; there
	/// is no bounds check. NodeElementAt computes the same address.
	/// </summary>
	internal static unsafe Vertex* NodeElementPtr(NodeRange* range, int index)
	{
		return (Vertex*)(index * 16 + *(int*)((nint)range + 4));
	}

	internal static unsafe Vertex* NodeElementAt(NodeRange* range, int index)
	{
		return (Vertex*)(index * 16 + *(int*)((nint)range + 4));
	}

	/// <summary>
	/// A vertex starts with a float vector's begin and end ints, and their byte difference divided
	/// by 4 is the number of floats it holds; 12 bytes gives 3.
	/// </summary>
	internal static unsafe int GetFloatCount(Vertex* vertex)
	{
		return *(int*)((nint)vertex + 4) - *(int*)vertex >> 2;
	}

	/// <summary>
	/// The flag byte sits at offset 12, right after the three 4-byte fields of the embedded float
	/// vector, which is why every vertex steps by 16 bytes.
	/// </summary>
	internal static unsafe void SetVertexFlag(Vertex* vertex, bool flag)
	{
		*(bool*)((nint)vertex + 12) = flag;
	}

	/// <summary>
	/// Returns begin plus 4 times index, unchecked; VertexFloatPtr is the same computation.
	/// </summary>
	internal static unsafe float* VertexFloatAt(Vertex* vertex, int index)
	{
		return (float*)(index * 4 + *(int*)vertex);
	}

	internal static unsafe float* VertexFloatPtr(Vertex* vertex, int index)
	{
		return (float*)(index * 4 + *(int*)vertex);
	}

	/// <summary>
	/// Adds the NodeHash of every 16-byte element between the vector's begin and end onto a
	/// starting value of 14, with uint addition wrapping on overflow. Two elements with hashes h0
	/// and h1 yield 14 + h0 + h1.
	/// </summary>
	internal static unsafe uint SumNodeHashes(NodeVector* vector)
	{
		uint num = 14u;
		int index = 0;
		int begin = *(int*)vector;
		// Masking the byte span with -16 tests that at least one whole 16-byte element exists, so
		// an empty vector returns 14 without entering the loop.
		if (0 < (*(int*)((nint)vector + 4) - begin & -16))
		{
			int offset = 0;
			do
			{
				num = NodeHash((NodeRange*)(offset + begin)) + num;
				index++;
				offset += 16;
				// Begin is re-read from the vector on every pass and the bound is recomputed from
				// the current end, so the element count is not captured once before the loop.
				begin = *(int*)vector;
			}
			while (index < *(int*)((nint)vector + 4) - begin >> 4);
		}
		return num;
	}

	internal static unsafe NodeRange* ToNodeRange(NodeRange* range)
	{
		return range;
	}

	internal static unsafe NodeRange* CastNodeRange(NodeRange* range)
	{
		return range;
	}

	/// <summary>
	/// Both arguments are slots holding node pointers. The result is the distance between the
	/// stored pointers in 16-byte elements, not the distance between the slots.
	/// </summary>
	internal static unsafe int NodeDistance(NodeRange** first, NodeRange** last)
	{
		return *(int*)last - *(int*)first >> 4;
	}

	/// <summary>
	/// Zeroes begin, end and capacity-end, leaving an empty vector without freeing anything the
	/// fields pointed to.
	/// </summary>
	internal static unsafe Vertex* ResetVertexBuffer(Vertex* vertex)
	{
		*(int*)vertex = 0;
		*(int*)((nint)vertex + 4) = 0;
		*(int*)((nint)vertex + 8) = 0;
		return vertex;
	}

	/// <summary>
	/// The vertex's first 12 bytes are treated as a FloatVector, so this releases only the vertex's
	/// float storage; the flag byte needs no cleanup.
	/// </summary>
	internal static unsafe void ReleaseVertexBuffer(Vertex* vertex)
	{
		ReleaseFloatVector((FloatVector*)vertex);
	}

	/// <summary>
	/// Computes index times 4 bytes from begin, unchecked. The uint product is cast to int before
	/// the addition.
	/// </summary>
	internal static unsafe float* FloatAtIndex(FloatVector* vector, uint index)
	{
		return (float*)((int)(index * 4u) + *(int*)vector);
	}

	internal static unsafe float* GetFloatAt(FloatVector* vector, uint index)
	{
		return (float*)((int)(index * 4u) + *(int*)vector);
	}

	/// <summary>
	/// This is the size, end minus begin; the capacity is FloatCapacityOf, which uses the int at
	/// offset 8 instead.
	/// </summary>
	internal static unsafe uint FloatCount(FloatVector* vector)
	{
		return (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 2);
	}

	internal static unsafe void ReleaseFloats(FloatVector* vector)
	{
		ReleaseFloatVector(vector);
	}

	internal static unsafe FloatVector* ResetFloats(FloatVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		return vector;
	}

	/// <summary>
	/// Vertices are 16 bytes each, so index 3 resolves to begin plus 48.
	/// </summary>
	internal static unsafe Vertex* VertexAt(VertexVector* vector, uint index)
	{
		return (Vertex*)((int)(index * 16u) + *(int*)vector);
	}

	internal static unsafe Vertex* VertexRef(VertexVector* vector, uint index)
	{
		return (Vertex*)((int)(index * 16u) + *(int*)vector);
	}

	internal static unsafe uint VertexCount(VertexVector* vector)
	{
		return (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 4);
	}

	internal static unsafe void ReleaseVertices(VertexVector* vector)
	{
		ReleaseVertexVector(vector);
	}

	/// <summary>
	/// Like the other Reset helpers, this only zeroes the three fields. Any storage still attached
	/// must be released first or it is no longer reachable from this vector.
	/// </summary>
	internal static unsafe VertexVector* ResetVertices(VertexVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		return vector;
	}

	/// <summary>
	/// Returns a new capacity of at least requested. The current capacity, taken as capacity-end at
	/// offset 8 minus begin in 16-byte units, is grown by half, and the larger of that and
	/// requested wins.
	/// </summary>
	internal static unsafe uint GrowNodeCapacity(NodeVector* vector, uint requested)
	{
		uint num = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 4);
		uint num2 = num >> 1;
		// If adding half would pass the 268435455-element limit, growth is skipped and requested
		// is returned as is.
		if (num > 268435455u - num2)
		{
			return requested;
		}
		uint num3 = num2 + num;
		// This is a branchless max: the mask is -1 when requested is below the grown value, which
		// selects the grown value. With capacity 10, growth gives 15, so requested 12 returns 15
		// and requested 20 returns 20.
		return (uint)((int)requested ^ ((int)requested ^ (int)num3) & ((requested >= num3) ? 0 : -1));
	}

	/// <summary>
	/// Copies through CopyNodeRange with the vector as the view and returns whatever that function
	/// returns.
	/// </summary>
	internal static unsafe NodeRange* CopyNodes(NodeVector* vector, NodeRange* first, NodeRange* last, NodeRange* destination)
	{
		return CopyNodeRange(first, last, destination, (NodeVectorView*)vector);
	}

	/// <summary>
	/// FloatEndRef and FloatBeginRef both resolve offset 4 of the header, while FloatHeadRef and
	/// FloatHeadSlot resolve offset 0.
	/// </summary>
	internal static unsafe float** FloatEndRef(FloatVectorHeader* header)
	{
		return (float**)((nint)header + 4);
	}

	internal static unsafe float** FloatBeginRef(FloatVectorHeader* header)
	{
		return (float**)((nint)header + 4);
	}

	internal static unsafe float** FloatHeadRef(FloatVectorHeader* header)
	{
		return (float**)header;
	}

	internal static unsafe float** FloatHeadSlot(FloatVectorHeader* header)
	{
		return (float**)header;
	}

	internal static unsafe FloatAllocator* ToFloatAllocator(FloatVectorHeader* header)
	{
		return (FloatAllocator*)header;
	}

	internal static unsafe void ReleaseFloatHeader(FloatVectorHeader* header)
	{
	}

	internal static unsafe FloatVectorHeader* ResetFloatHeader(FloatVectorHeader* header)
	{
		*(int*)header = 0;
		*(int*)((nint)header + 4) = 0;
		*(int*)((nint)header + 8) = 0;
		return header;
	}

	/// <summary>
	/// The three fields are zeroed first, so both the zero-count return and the allocation path
	/// start from an empty vector.
	/// </summary>
	internal static unsafe bool ReserveFloats(FloatVector* vector, uint count)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		// A zero count returns false with an empty vector and no allocation.
		if (count == 0)
		{
			return false;
		}
		// 1073741823 floats is the largest count whose byte size fits in 32 bits, matching
		// MaxFloatCount. Larger counts reach ThrowFloatLengthError before any allocation.
		if (count > 1073741823u)
		{
			ThrowFloatLengthError();
		}
		// The new block starts empty: begin and end both point at it, and capacity-end points
		// count floats past it.
		float* value = AllocateFloats((FloatAllocator*)vector, count);
		*(int*)vector = (int)value;
		*(int*)((nint)vector + 4) = (int)value;
		*(int*)((nint)vector + 8) = (int)(value + count);
		return true;
	}

	/// <summary>
	/// Uses the same growth rule as GrowNodeCapacity, but with 4-byte elements and a limit of
	/// 1073741823. Capacity 8 grows to 12, so requested 9 returns 12.
	/// </summary>
	internal static unsafe uint GrowFloatCapacity(FloatVector* vector, uint requested)
	{
		uint num = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2);
		uint num2 = num >> 1;
		if (num > 1073741823u - num2)
		{
			return requested;
		}
		uint num3 = num2 + num;
		return (uint)((int)requested ^ ((int)requested ^ (int)num3) & ((requested >= num3) ? 0 : -1));
	}

	internal static unsafe void CopyFloatRange(FloatVector* vector, float* first, float* last)
	{
	}

	internal static unsafe uint FloatCapacityOf(FloatVector* vector)
	{
		return (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2);
	}

	internal static unsafe uint MaxFloatCount(FloatVector* vector)
	{
		return 1073741823u;
	}

	internal static unsafe VertexAllocator* IdentityVertexAlloc(VertexAllocator* allocator, VertexAllocator* other)
	{
		return allocator;
	}

	internal static unsafe Vertex** VertexPtrEndRef(VertexPtrVector* vector)
	{
		return (Vertex**)((nint)vector + 4);
	}

	internal static unsafe Vertex** VertexPtrBeginRef(VertexPtrVector* vector)
	{
		return (Vertex**)((nint)vector + 4);
	}

	internal static unsafe Vertex** VertexPtrHeadRef(VertexPtrVector* vector)
	{
		return (Vertex**)vector;
	}

	internal static unsafe Vertex** VertexPtrSlot(VertexPtrVector* vector)
	{
		return (Vertex**)vector;
	}

	internal static unsafe VertexAllocator* ToVertexAllocator(VertexPtrVector* vector)
	{
		return (VertexAllocator*)vector;
	}

	internal static unsafe VertexAllocator* ToVertexAllocatorAlt(VertexPtrVector* vector)
	{
		return (VertexAllocator*)vector;
	}

	internal static unsafe void ReleaseVertexPtrs(VertexPtrVector* vector)
	{
	}

	internal static unsafe VertexPtrVector* ResetVertexPtrs(VertexPtrVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		return vector;
	}

	/// <summary>
	/// Same shape as ReserveFloats, for 16-byte vertices limited to 268435455 elements. A zero
	/// count returns false and leaves an empty vector.
	/// </summary>
	internal static unsafe bool ReserveVertices(VertexVector* vector, uint count)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		if (count == 0)
		{
			return false;
		}
		if (count > 268435455u)
		{
			ThrowVertexLengthError();
		}
		// Begin and end both start at the new block, and capacity-end is set count vertices (count
		// times 16 bytes) past it.
		Vertex* value = AllocateVertices((VertexAllocator*)vector, count);
		*(int*)vector = (int)value;
		*(int*)((nint)vector + 4) = (int)value;
		*(int*)((nint)vector + 8) = (int)((int)count * 16 + (nint)value);
		return true;
	}

	/// <summary>
	/// Vertex version of the growth rule: capacity 4 grows to 6, so requested 5 returns 6 and
	/// requested 9 returns 9.
	/// </summary>
	internal static unsafe uint GrowVertexCapacity(VertexVector* vector, uint requested)
	{
		uint num = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 4);
		uint num2 = num >> 1;
		if (num > 268435455u - num2)
		{
			return requested;
		}
		uint num3 = num2 + num;
		return (uint)((int)requested ^ ((int)requested ^ (int)num3) & ((requested >= num3) ? 0 : -1));
	}

	/// <summary>
	/// Releases the float storage of each vertex in [first, last), stepping 16 bytes at a time; the
	/// vertex memory itself stays allocated. first == last does nothing.
	/// </summary>
	internal static unsafe void DestroyVertexRange(VertexVector* vector, Vertex* first, Vertex* last)
	{
		Vertex* ptr = first;
		if (ptr != last)
		{
			do
			{
				ReleaseFloatVector((FloatVector*)ptr);
				ptr = (Vertex*)((nint)ptr + 16);
			}
			while (ptr != last);
		}
	}

	/// <summary>
	/// Fills count vertices starting at first with copies of value through FillVertices, using the
	/// vector as the allocator view.
	/// </summary>
	internal static unsafe Vertex* AllocateVertexRange(VertexVector* vector, Vertex* first, uint count, Vertex* value)
	{
		return FillVertices(first, count, value, (VertexAllocator*)vector);
	}

	internal static unsafe uint VertexCapacity(VertexVector* vector)
	{
		return (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 4);
	}

	internal static unsafe uint MaxVertexCount(VertexVector* vector)
	{
		return 268435455u;
	}

	internal static unsafe FloatAllocator* ToFloatSpanAllocator(FloatSpanHandle* span)
	{
		return (FloatAllocator*)span;
	}

	internal static unsafe uint MaxFloatAllocCount(FloatAllocator* allocator)
	{
		return 1073741823u;
	}

	internal static unsafe float** FloatEndSlot(FloatVectorHeader* header)
	{
		return (float**)((nint)header + 8);
	}

	internal static unsafe float** FloatCapacitySlot(FloatVectorHeader* header)
	{
		return (float**)((nint)header + 8);
	}

	internal static unsafe FloatStorage* ToFloatStorage(FloatVectorHeader* header)
	{
		return (FloatStorage*)header;
	}

	internal static unsafe FloatStorage* AsFloatStorage(FloatVectorHeader* header)
	{
		return (FloatStorage*)header;
	}

	internal static unsafe FloatAllocator* FloatAllocatorView(FloatVectorHeader* header)
	{
		return (FloatAllocator*)header;
	}

	/// <summary>
	/// Float version of AllocateNodes at 4 bytes per element, saturating above 1073741823. For
	/// example, 2000 floats is 8000 bytes and takes the aligned path, and 0 returns null.
	/// </summary>
	internal static unsafe float* AllocateFloats(FloatAllocator* allocator, uint count)
	{
		uint num = count << 2;
		if (1073741823u < count)
		{
			num = uint.MaxValue;
		}
		void* result;
		if (num >= 4096u)
		{
			result = AllocateAlignedBlock(num);
		}
		else
		{
			result = ((num == 0u) ? null : AllocatePage(num));
		}
		return (float*)result;
	}

	internal static unsafe VertexAllocator* ToVertexAllocatorFromSpan(VertexSpanHandle* span)
	{
		return (VertexAllocator*)span;
	}

	internal static unsafe VertexAllocator* VertexSpanAllocator(VertexSpanHandle* span)
	{
		return (VertexAllocator*)span;
	}

	internal static unsafe uint MaxVertexAllocCount(VertexAllocator* allocator)
	{
		return 268435455u;
	}

	internal static unsafe Vertex** VertexPtrCapacitySlot(VertexPtrVector* vector)
	{
		return (Vertex**)((nint)vector + 8);
	}

	internal static unsafe Vertex** VertexPtrEndSlot(VertexPtrVector* vector)
	{
		return (Vertex**)((nint)vector + 8);
	}

	internal static unsafe VertexStorage* ToVertexStorage(VertexPtrVector* vector)
	{
		return (VertexStorage*)vector;
	}

	internal static unsafe VertexStorage* VertexStorageView(VertexPtrVector* vector)
	{
		return (VertexStorage*)vector;
	}

	/// <summary>
	/// Vertex version of the same allocation, 16 bytes each: 100 vertices is 1600 bytes and goes to
	/// AllocatePage.
	/// </summary>
	internal static unsafe Vertex* AllocateVertices(VertexAllocator* allocator, uint count)
	{
		uint num = count * 16u;
		if (268435455u < count)
		{
			num = uint.MaxValue;
		}
		void* result;
		if (num >= 4096u)
		{
			result = AllocateAlignedBlock(num);
		}
		else
		{
			result = ((num == 0u) ? null : AllocatePage(num));
		}
		return (Vertex*)result;
	}

	internal static unsafe FloatStorage* ToFloatStorageFromSpan(FloatSpanHandle* span)
	{
		return (FloatStorage*)span;
	}

	internal static unsafe FloatStorage* FloatStorageOf(FloatSpanHandle* span)
	{
		return (FloatStorage*)span;
	}

	internal static unsafe FloatAllocator* FloatAllocatorOfSpan(FloatSpanHandle* span)
	{
		return (FloatAllocator*)span;
	}

	internal static unsafe VertexStorage* VertexStorageOfSpan(VertexSpanHandle* span)
	{
		return (VertexStorage*)span;
	}

	internal static unsafe VertexStorage* VertexStorageViewAlt(VertexSpanHandle* span)
	{
		return (VertexStorage*)span;
	}

	internal static unsafe NodeRange* NodeRangeIdentity(NodeRange* range)
	{
		return range;
	}

	/// <summary>
	/// The comparer does not take part; the result matches NodeDistance.
	/// </summary>
	internal static unsafe int NodeDistanceTagged(NodeRange** first, NodeRange** last, Comparer comparer)
	{
		return *(int*)last - *(int*)first >> 4;
	}

	internal static unsafe NodeRange* NodeRangeAt(NodeRange* range, int index)
	{
		return range;
	}

	internal static unsafe void SetNodeBegin(NodeRange** slot, NodeRange* range)
	{
		*(int*)slot = (int)range;
	}

	/// <summary>
	/// Writes *value into every float in [first, last). The pointer steps by one float, since 4 /
	/// sizeof(float) is 1, and first == last writes nothing.
	/// </summary>
	internal static unsafe void CopyFloats(float* first, float* last, float* value)
	{
		float* ptr = first;
		if (ptr != last)
		{
			do
			{
				*ptr = *value;
				ptr += 4 / sizeof(float);
			}
			while (ptr != last);
		}
	}

	/// <summary>
	/// Makes each vertex in [first, last) a copy of value: first its floats through
	/// CopyFloatVector, then its flag byte at offset 12. The source flag's address is computed
	/// once, before the loop.
	/// </summary>
	internal static unsafe void CopyVertices(Vertex* first, Vertex* last, Vertex* value)
	{
		Vertex* ptr = first;
		if (ptr != last)
		{
			Vertex* ptr2 = (Vertex*)((nint)value + 12);
			do
			{
				CopyFloatVector((FloatVector*)ptr, (FloatVector*)value);
				*(byte*)((nint)ptr + 12) = *(byte*)ptr2;
				ptr = (Vertex*)((nint)ptr + 16);
			}
			while (ptr != last);
		}
	}

	/// <summary>
	/// The allocator argument is not read; the vector only has its three fields zeroed.
	/// </summary>
	internal static unsafe VertexPtrVector* InitVertexPtrs(VertexPtrVector* vector, VertexAllocator* allocator)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		return vector;
	}

	/// <summary>
	/// Moves [first, last) to destination through MoveVerticesInto, with the vector as the
	/// allocator view.
	/// </summary>
	internal static unsafe Vertex* MoveVertexRange(VertexVector* vector, Vertex* first, Vertex* last, Vertex* destination)
	{
		return MoveVerticesInto(first, last, destination, (VertexAllocator*)vector);
	}

	/// <summary>
	/// Returns the byte size of count floats, saturated. When count exceeds 1073741823 the mask is
	/// all ones, and num ^ (num ^ MaxValue) gives uint.MaxValue. Otherwise the mask is 0 and count
	/// times 4 comes back, so 5 gives 20.
	/// </summary>
	internal static uint ToSaturatedFloatBytes(uint count)
	{
		uint num = count << 2;
		return (uint)((int)num ^ ((int)(num ^ uint.MaxValue) & ((count > 1073741823u) ? uint.MaxValue : 0)));
	}

	internal static unsafe FloatSpanHandle* InitFloatSpan(FloatSpanHandle* span, AllocatorTag2 tag)
	{
		*(int*)span = 0;
		*(int*)((nint)span + 4) = 0;
		*(int*)((nint)span + 8) = 0;
		return span;
	}

	internal static unsafe void CopyFloatsAlloc(float* first, float* last, FloatAllocator* allocator)
	{
	}

	internal static unsafe VertexSpanHandle* InitVertexSpan(VertexSpanHandle* span, AllocatorTag2 tag)
	{
		*(int*)span = 0;
		*(int*)((nint)span + 4) = 0;
		*(int*)((nint)span + 8) = 0;
		return span;
	}

	/// <summary>
	/// Identical loop to DestroyVertexRange; the allocator argument is not read.
	/// </summary>
	internal static unsafe void DestroyVertices(Vertex* first, Vertex* last, VertexAllocator* allocator)
	{
		Vertex* ptr = first;
		if (ptr != last)
		{
			do
			{
				ReleaseFloatVector((FloatVector*)ptr);
				ptr = (Vertex*)((nint)ptr + 16);
			}
			while (ptr != last);
		}
	}

	/// <summary>
	/// The cursor holds a start at offset 0, a current position at 4 and a view at 8. Advancing
	/// moves the start up to the current position and returns it.
	/// </summary>
	internal static unsafe NodeRange* AdvanceNodeCursor(NodeCursor* cursor)
	{
		int num = *(int*)((nint)cursor + 4);
		*(int*)cursor = num;
		return (NodeRange*)num;
	}

	/// <summary>
	/// Start and current both begin at range, so the cursor initially spans nothing.
	/// </summary>
	internal static unsafe NodeCursor* InitNodeCursor(NodeCursor* cursor, NodeRange* range, NodeVectorView* view)
	{
		*(int*)cursor = (int)range;
		*(int*)((nint)cursor + 4) = (int)range;
		*(int*)((nint)cursor + 8) = (int)view;
		return cursor;
	}

	internal static unsafe FloatStorage* InitFloatStorage(FloatStorage* storage)
	{
		*(int*)storage = 0;
		*(int*)((nint)storage + 4) = 0;
		*(int*)((nint)storage + 8) = 0;
		return storage;
	}

	internal static unsafe FloatAllocator* AllocatorSelf(FloatAllocator* allocator)
	{
		return allocator;
	}

	internal static unsafe VertexStorage* InitVertexStorage(VertexStorage* storage)
	{
		*(int*)storage = 0;
		*(int*)((nint)storage + 4) = 0;
		*(int*)((nint)storage + 8) = 0;
		return storage;
	}

	internal static unsafe VertexAllocator* VertexAllocatorSelf(VertexAllocator* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Same fill as CopyFloats, advancing the parameter itself; the tag has no effect.
	/// </summary>
	internal static unsafe void CopyFloatsTagged(float* first, float* last, float* value, AllocatorTag tag)
	{
		if (first != last)
		{
			do
			{
				*first = *value;
				first += 4 / sizeof(float);
			}
			while (first != last);
		}
	}

	/// <summary>
	/// Same as CopyVertices, with the flag byte copied after each vertex's floats; the tag has no
	/// effect.
	/// </summary>
	internal static unsafe void CopyVerticesTagged(Vertex* first, Vertex* last, Vertex* value, AllocatorTag tag)
	{
		if (first != last)
		{
			Vertex* ptr = (Vertex*)((nint)value + 12);
			do
			{
				CopyFloatVector((FloatVector*)first, (FloatVector*)value);
				*(byte*)((nint)first + 12) = *(byte*)ptr;
				first = (Vertex*)((nint)first + 16);
			}
			while (first != last);
		}
	}

	internal static unsafe VertexAllocator* VertexAllocatorIdentity(VertexAllocator* allocator)
	{
		return allocator;
	}

	internal static unsafe VertexSpanHandle* InitVertexSpanPolicy(VertexSpanHandle* span, CopyTag tag, VertexAllocator* allocator)
	{
		*(int*)span = 0;
		*(int*)((nint)span + 4) = 0;
		*(int*)((nint)span + 8) = 0;
		return span;
	}

	/// <summary>
	/// Reads the pointers stored in both slots and divides their byte distance by 16, the vertex
	/// size.
	/// </summary>
	internal static unsafe int VertexPtrDistance(Vertex** first, Vertex** last)
	{
		return *(int*)last - *(int*)first >> 4;
	}

	internal static unsafe void ReleaseFloatsTagged(float* first, float* last, FloatAllocator* allocator, CopyPolicy policy)
	{
	}

	/// <summary>
	/// Releases each vertex's float storage in [first, last); neither the allocator nor the tag is
	/// read.
	/// </summary>
	internal static unsafe void ReleaseVerticesTagged(Vertex* first, Vertex* last, VertexAllocator* allocator, AllocatorTag tag)
	{
		if (first != last)
		{
			do
			{
				ReleaseFloatVector((FloatVector*)first);
				first = (Vertex*)((nint)first + 16);
			}
			while (first != last);
		}
	}

	/// <summary>
	/// Copies the floats first and then the flag byte, returning target so calls can chain.
	/// </summary>
	internal static unsafe Vertex* CopyVertexInto(Vertex* target, Vertex* source)
	{
		CopyFloatVector((FloatVector*)target, (FloatVector*)source);
		*(byte*)((nint)target + 12) = *(byte*)((nint)source + 12);
		return target;
	}

	/// <summary>
	/// Moves the cursor's start (offset 0) up to its current position (offset 4) and returns that
	/// pointer.
	/// </summary>
	internal static unsafe Vertex* AdvanceVertexCursor(VertexCursor* cursor)
	{
		int num = *(int*)((nint)cursor + 4);
		*(int*)cursor = num;
		return (Vertex*)num;
	}

	/// <summary>
	/// Releases the float storage of every vertex from the cursor's start (offset 0) up to its
	/// current position (offset 4). Once AdvanceVertexCursor has made them equal, nothing is
	/// released.
	/// </summary>
	internal static unsafe void DestroyVertexCursor(VertexCursor* cursor)
	{
		Vertex* ptr;
		Vertex* ptr2 = (Vertex*)(*(int*)((nint)cursor + 4));
		if ((ptr = (Vertex*)(*(int*)cursor)) != ptr2)
		{
			do
			{
				ReleaseFloatVector((FloatVector*)ptr);
				ptr = (Vertex*)((nint)ptr + 16);
			}
			while (ptr != ptr2);
		}
	}

	/// <summary>
	/// Start and current both point at vertex, and the allocator is kept at offset 8.
	/// </summary>
	internal static unsafe VertexCursor* InitVertexCursor(VertexCursor* cursor, Vertex* vertex, VertexAllocator* allocator)
	{
		*(int*)cursor = (int)vertex;
		*(int*)((nint)cursor + 4) = (int)vertex;
		*(int*)((nint)cursor + 8) = (int)allocator;
		return cursor;
	}

	internal static unsafe float* AdvanceFloatCursor(FloatCursor* cursor)
	{
		int num = *(int*)((nint)cursor + 4);
		*(int*)cursor = num;
		return (float*)num;
	}

	internal static unsafe void DestroyFloatCursor(FloatCursor* cursor)
	{
	}

	/// <summary>
	/// Float version of the cursor: start and current both begin at value, with the allocator at
	/// offset 8.
	/// </summary>
	internal static unsafe FloatCursor* InitFloatCursor(FloatCursor* cursor, float* value, FloatAllocator* allocator)
	{
		*(int*)cursor = (int)value;
		*(int*)((nint)cursor + 4) = (int)value;
		*(int*)((nint)cursor + 8) = (int)allocator;
		return cursor;
	}

	/// <summary>
	/// Assigning a vector to itself is skipped, so AssignFloatRange never reads a range it is about
	/// to replace. Otherwise the source's begin..end floats are assigned into target with a default
	/// MoveContext.
	/// </summary>
	internal static unsafe FloatVector* CopyFloatVector(FloatVector* target, FloatVector* source)
	{
		if (target != source)
		{
			MoveContext context = default(MoveContext);
			AssignFloatRange(target, (float*)(*(int*)source), (float*)(*(int*)((nint)source + 4)), context);
		}
		return target;
	}

	internal static unsafe void ReleaseFloatHeaderAlt(FloatVectorHeader* header, FloatAllocator* allocator)
	{
	}

	internal static unsafe NodeRange* NodeRangeSelfAlt(NodeRange* range)
	{
		return range;
	}

	internal static unsafe Vertex* VertexSelf(Vertex* vertex)
	{
		return vertex;
	}

	internal static unsafe NodeRange* NodeRangeSelfAlt2(NodeRange* range)
	{
		return range;
	}

	internal static unsafe Vertex* VertexSelfAlt(Vertex* vertex)
	{
		return vertex;
	}

	internal static unsafe int VertexPtrDistanceTagged(Vertex** first, Vertex** last, Comparer comparer)
	{
		return *(int*)last - *(int*)first >> 4;
	}

	internal static unsafe Vertex* VertexAt(Vertex* vertex, int index)
	{
		return vertex;
	}

	internal static unsafe void SetVertexBegin(Vertex** slot, Vertex* vertex)
	{
		*(int*)slot = (int)vertex;
	}

	internal static unsafe void DestroyVertexAlloc(VertexAllocator* allocator, Vertex* vertex)
	{
		ReleaseFloatVector((FloatVector*)vertex);
	}

	internal static unsafe FloatVector* FloatVectorSelf(FloatVector* vector)
	{
		return vector;
	}

	/// <summary>
	/// Assigns the floats in [first, last) into vector through AssignFloatRange, the same path
	/// CopyFloatVector uses, with a default MoveContext.
	/// </summary>
	internal static unsafe void ReleaseFloatRange(FloatVector* vector, float* first, float* last)
	{
		MoveContext context = default(MoveContext);
		AssignFloatRange(vector, first, last, context);
	}

	internal static unsafe void ReleaseFloatAllocator(FloatAllocator* allocator, FloatAllocator* other)
	{
	}

	/// <summary>
	/// Releases the vertex's float storage first. If bit 0 of flags is set, the vertex's 16 bytes
	/// are then passed to CommitMemory. The vertex pointer is returned either way.
	/// </summary>
	internal static unsafe void* ReleaseVertexRaw(Vertex* vertex, uint flags)
	{
		ReleaseFloatVector((FloatVector*)vertex);
		if ((flags & 1) != 0)
		{
			CommitMemory((void*)vertex, 16u);
		}
		return vertex;
	}

	internal static unsafe float* FloatSelf(float* value)
	{
		return value;
	}

	internal static unsafe NodeRange* NodeRangeSelfAlt3(NodeRange* range)
	{
		return range;
	}

	internal static unsafe float* FloatSelfAlt(float* value)
	{
		return value;
	}

	/// <summary>
	/// Copies one float from source to target; the allocator is not read.
	/// </summary>
	internal static unsafe void AssignFloat(FloatAllocator* allocator, float* target, float* source)
	{
		*target = *source;
	}

	internal static unsafe Vertex* VertexSelfAlt2(Vertex* vertex)
	{
		return vertex;
	}

	internal static unsafe void ReleaseFloatSlots(float** first, float** last)
	{
	}

	internal static unsafe float* FloatSelfAlt2(float* value)
	{
		return value;
	}

	internal static unsafe void ReleaseFloatAllocatorTagged(FloatAllocator* allocator, FloatAllocator* other, AllocatorTag tag)
	{
	}

	internal static unsafe FloatAllocator* FloatAllocatorPair(FloatAllocator* allocator, FloatAllocator* other)
	{
		return allocator;
	}

	internal static unsafe Vertex* VertexSelfAlt3(Vertex* vertex)
	{
		return vertex;
	}

	internal static unsafe void ReleaseFloatSlotsTagged(float** first, float** last, AllocatorTag tag)
	{
	}

	/// <summary>
	/// Byte difference of the two pointers divided by 4. These are the pointers themselves, unlike
	/// FloatSlotDistance, which reads slots holding them.
	/// </summary>
	internal static unsafe int FloatDistance(float* first, float* last)
	{
		return (int)((nint)last - (nint)first >> 2);
	}

	/// <summary>
	/// Copies [first, last) to destination through CopyFloatRangeAlloc and returns the end of the
	/// written range.
	/// </summary>
	internal static unsafe float* AllocateFloatRange(FloatVector* vector, float* first, float* last, float* destination)
	{
		return CopyFloatRangeAlloc(first, last, destination, (FloatAllocator*)vector);
	}

	internal static unsafe float* OffsetFloat(float* value, int offset)
	{
		return (float*)(offset * 4 + (nint)value);
	}

	/// <summary>
	/// Copies last - first bytes with MoveMemory and returns destination advanced by that many
	/// bytes, one past the last float written. An empty range copies nothing and returns
	/// destination.
	/// </summary>
	internal static unsafe float* CopyFloatRangeInto(float* first, float* last, float* destination)
	{
		uint num = (uint)(int)((nint)last - (nint)first);
		MoveMemory((void*)destination, (void*)first, num);
		return (float*)((int)num + (nint)destination);
	}

	internal static unsafe FloatVectorHeader* InitFloatHeader(FloatVectorHeader* header, FloatAllocator* allocator)
	{
		*(int*)header = 0;
		*(int*)((nint)header + 4) = 0;
		*(int*)((nint)header + 8) = 0;
		return header;
	}

	internal static unsafe int FloatDistanceTagged(float* first, float* last, Comparer comparer)
	{
		return (int)((nint)last - (nint)first >> 2);
	}

	/// <summary>
	/// Same copy as CopyFloatRangeInto; the allocator does not take part.
	/// </summary>
	internal static unsafe float* CopyFloatRangeAlloc(float* first, float* last, float* destination, FloatAllocator* allocator)
	{
		uint num = (uint)(int)((nint)last - (nint)first);
		MoveMemory((void*)destination, (void*)first, num);
		return (float*)((int)num + (nint)destination);
	}

	/// <summary>
	/// Reads the pointers stored in both slots and returns their distance in floats: two slots 20
	/// bytes apart give 5.
	/// </summary>
	internal static unsafe int FloatSlotDistance(float** first, float** last)
	{
		return *(int*)last - *(int*)first >> 2;
	}

	/// <summary>
	/// Advances the pointer stored in slot by count floats, count times 4 bytes; a negative count
	/// moves it back.
	/// </summary>
	internal static unsafe void AdvanceFloatSlot(float** slot, int count)
	{
		*(int*)slot = *(int*)slot + (count << 2);
	}

	internal static unsafe ConverterTag* InitFloatRangeResult(ConverterTag* result, float** first, float** last)
	{
		return result;
	}

	/// <summary>
	/// Same byte copy as CopyFloatRangeInto; the tag has no effect.
	/// </summary>
	internal static unsafe float* CopyFloatRangeCopy(float* first, float* last, float* destination, FloatCopyTag tag)
	{
		uint num = (uint)(int)((nint)last - (nint)first);
		MoveMemory((void*)destination, (void*)first, num);
		return (float*)((int)num + (nint)destination);
	}

	internal static unsafe FloatAllocator* AllocatorSelfAlt(FloatAllocator* allocator)
	{
		return allocator;
	}

	internal static unsafe FloatSpanHandle* InitFloatSpanPolicy(FloatSpanHandle* span, CopyTag tag, FloatAllocator* allocator)
	{
		*(int*)span = 0;
		*(int*)((nint)span + 4) = 0;
		*(int*)((nint)span + 8) = 0;
		return span;
	}

	internal static unsafe int FloatSlotDistanceTagged(float** first, float** last, Comparer comparer)
	{
		return *(int*)last - *(int*)first >> 2;
	}

	internal static unsafe float* FloatSelfOffset(float* value, int offset)
	{
		return value;
	}

	/// <summary>
	/// Same byte copy again; the allocator, converter and policy arguments do not change the
	/// result.
	/// </summary>
	internal static unsafe float* CopyFloatRangeFull(float* first, float* last, float* destination, FloatAllocator* allocator, ConverterTag converter, CopyPolicy policy)
	{
		uint num = (uint)(int)((nint)last - (nint)first);
		MoveMemory((void*)destination, (void*)first, num);
		return (float*)((int)num + (nint)destination);
	}

	internal static unsafe void SetFloatSlot(float** slot, float* value)
	{
		*(int*)slot = (int)value;
	}

	/// <summary>
	/// Same as AdvanceFloatSlot; the comparer has no effect.
	/// </summary>
	internal static unsafe void AdvanceFloatSlotTagged(float** slot, int count, Comparer comparer)
	{
		*(int*)slot = *(int*)slot + (count << 2);
	}

	/// <summary>
	/// Same byte copy as CopyFloatRangeInto.
	/// </summary>
	internal static unsafe float* CopyFloatRangeAlt(float* first, float* last, float* destination)
	{
		uint num = (uint)(int)((nint)last - (nint)first);
		MoveMemory((void*)destination, (void*)first, num);
		return (float*)((int)num + (nint)destination);
	}

	/// <summary>
	/// Hands the whole vector to DestroyNodeVector; ResetNodeVector below only zeroes fields and
	/// frees nothing.
	/// </summary>
	internal static unsafe void ReleaseNodeVector(NodeVector* vector)
	{
		DestroyNodeVector(vector);
	}

	internal static unsafe NodeVector* ResetNodeVector(NodeVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		return vector;
	}

	internal static unsafe void ReleaseManagedList(ManagedList* list)
	{
		DestroyManagedList(list);
	}

	internal static unsafe ManagedList* ResetManagedList(ManagedList* list)
	{
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
		return list;
	}

	internal static unsafe void WriteByteBuffer(ByteBuffer* buffer, sbyte* value)
	{
		PushByte(buffer, value);
	}

	internal static unsafe void ReleaseRecordVector(AqTreeList* list)
	{
		DestroyRecordVector(list);
	}

	internal static unsafe AqTreeList* ResetRecordVector(AqTreeList* list)
	{
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
		return list;
	}

	internal static unsafe NodeRef* ResetRecordHandle(NodeRef* reference)
	{
		*(int*)reference = 0;
		return reference;
	}

	/// <summary>
	/// Zeroes the two fields, then stores the node returned by CreateRecordNode(store, 0, 0) at
	/// offset 0, so the head field holds that node rather than zero.
	/// </summary>
	internal static unsafe ItemRange* InitRecordStore(ItemRange* store)
	{
		*(int*)store = 0;
		*(int*)((nint)store + 4) = 0;
		*(int*)store = (int)CreateRecordNode((RawNodeView*)store, 0u, 0u);
		return store;
	}

	/// <summary>
	/// Reinterprets the owner as a RawNodeView and releases its head node through
	/// ReleaseRecordBuffer.
	/// </summary>
	internal static unsafe void ReleaseRecordOwner(RecordOwner* owner)
	{
		ReleaseRecordBuffer((RawNodeView*)owner);
	}

	internal static unsafe NodeVectorSlot* ResetNodeVectorSlot(NodeVectorSlot* slot)
	{
		*(int*)slot = 0;
		*(int*)((nint)slot + 4) = 0;
		*(int*)((nint)slot + 8) = 0;
		return slot;
	}

	internal static unsafe ByteVector* ResetByteVector(ByteVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		return vector;
	}

	internal static unsafe HashIterator* ResetRecordTable(HashIterator* iterator)
	{
		*(int*)iterator = 0;
		*(int*)((nint)iterator + 4) = 0;
		*(int*)((nint)iterator + 8) = 0;
		return iterator;
	}

	internal static unsafe void AppendByteBuffer(ByteBuffer* buffer, sbyte* first, sbyte* last)
	{
	}

	/// <summary>
	/// Returns true when the ints at offsets 8 and 4 differ and false when they are equal.
	/// </summary>
	internal static unsafe bool IsByteBufferEmpty(ByteBuffer* buffer)
	{
		return (byte)(*(int*)((nint)buffer + 8) == *(int*)((nint)buffer + 4) ? 0 : 1) != 0;
	}

	internal static unsafe NodeCursor2* ResetRecordSlot(NodeCursor2* cursor)
	{
		*(int*)cursor = 0;
		return cursor;
	}

	/// <summary>
	/// Passes the head node pointer stored at offset 0, together with 12 bytes (the per-node size
	/// used by AllocateRecordNodes), to CommitMemory.
	/// </summary>
	internal static unsafe void ReleaseRecordBuffer(RawNodeView* view)
	{
		CommitMemory((void*)*(int*)view, 12u);
	}

	/// <summary>
	/// Same setup as InitRecordStore: two zeroed fields, then a node from CreateRecordNode stored
	/// as the head.
	/// </summary>
	internal static unsafe RecordOwner* InitRecordOwner(RecordOwner* owner)
	{
		*(int*)owner = 0;
		*(int*)((nint)owner + 4) = 0;
		*(int*)owner = (int)CreateRecordNode((RawNodeView*)owner, 0u, 0u);
		return owner;
	}

	internal static unsafe void ReleaseRecordStore(ItemRange* store)
	{
		DestroyItemRange(store);
	}

	/// <summary>
	/// The iterator's three slots sit at offsets 0, 4 and 8, and these accessors return their
	/// addresses.
	/// </summary>
	internal static unsafe AqTreeNode** RecordRefEndSlot(HashIterator* iterator)
	{
		return (AqTreeNode**)((nint)iterator + 8);
	}

	internal static unsafe AqTreeNode** RecordRefBeginSlot(HashIterator* iterator)
	{
		return (AqTreeNode**)((nint)iterator + 4);
	}

	internal static unsafe AqTreeNode** RecordRefHeadSlot(HashIterator* iterator)
	{
		return (AqTreeNode**)iterator;
	}

	internal static unsafe BlockAllocator* ToRecordView(HashIterator* iterator)
	{
		return (BlockAllocator*)iterator;
	}

	internal static unsafe void ReleaseRecordTable(HashIterator* iterator)
	{
	}

	/// <summary>
	/// Takes the byte span from the int at offset 0 to the int at offset 8 and divides it by 28,
	/// the record size, so 84 bytes gives 3.
	/// </summary>
	internal static unsafe uint RecordCount(AqTreeList* list)
	{
		return (uint)((*(int*)((nint)list + 8) - *(int*)list) / 28);
	}

	internal static unsafe NodeValue* ResetRecordMarker(NodeValue* value)
	{
		*(int*)value = 0;
		return value;
	}

	internal static unsafe ItemPointer** RecordNodeSlot(RawNodeView* view)
	{
		return (ItemPointer**)view;
	}

	/// <summary>
	/// Only the node is used: it is passed to CommitMemory with 12 bytes, and the view is not read.
	/// </summary>
	internal static unsafe void AssignRecordNode(RawNodeView* view, ItemPointer* node)
	{
		void* ptr = (void*)node;
		CommitMemory(ptr, 12u);
	}

	/// <summary>
	/// Same sequence as InitRecordStore, applied to a RawNodeView.
	/// </summary>
	internal static unsafe RawNodeView* ResetRecordBuffer(RawNodeView* view)
	{
		*(int*)view = 0;
		*(int*)((nint)view + 4) = 0;
		*(int*)view = (int)CreateRecordNode(view, 0u, 0u);
		return view;
	}

	internal static unsafe BlockAllocator* ToRecordViewAlt(HashHeader* header)
	{
		return (BlockAllocator*)header;
	}

	internal static unsafe AqTreeNode** RecordRefEndSlotAlt(HashIterator* iterator)
	{
		return (AqTreeNode**)((nint)iterator + 8);
	}

	internal static unsafe AqTreeNode** RecordRefHeadSlotAlt(HashIterator* iterator)
	{
		return (AqTreeNode**)iterator;
	}

	internal static unsafe RecordIterator* ToRecordSpan(HashIterator* iterator)
	{
		return (RecordIterator*)iterator;
	}

	/// <summary>
	/// The count field follows the head pointer at offset 4.
	/// </summary>
	internal static unsafe uint* RecordCountSlot(RawNodeView* view)
	{
		return (uint*)((nint)view + 4);
	}

	internal static unsafe ClearedPair* ToRecordCursor(RawNodeView* view)
	{
		return (ClearedPair*)view;
	}

	internal static unsafe ItemHandle* ToRecordVector(RawNodeView* view)
	{
		return (ItemHandle*)view;
	}

	/// <summary>
	/// Each call makes a new node through CreateRecordNode with two zero arguments.
	/// </summary>
	internal static unsafe ItemPointer* RecordNodeAt(RawNodeView* view)
	{
		return CreateRecordNode(view, 0u, 0u);
	}

	internal static unsafe void AssignRecordNodeOwner(RecordOwner* owner, ItemPointer* node)
	{
		void* ptr = (void*)node;
		CommitMemory(ptr, 12u);
	}

	internal static unsafe RecordIterator* ToRecordSpanAlt(HashHeader* header)
	{
		return (RecordIterator*)header;
	}

	internal static unsafe RecordIterator* ToRecordSpanAlt2(HashIterator* iterator)
	{
		return (RecordIterator*)iterator;
	}

	internal static unsafe ClearedPair* ToRecordCursorAlt(RawItemView* view)
	{
		return (ClearedPair*)view;
	}

	internal static unsafe ItemHandle* ToRecordVectorAlt(RawItemView* view)
	{
		return (ItemHandle*)view;
	}

	internal static unsafe RecordIterator* ToRecordSpanAlt3(HashHeader* header)
	{
		return (RecordIterator*)header;
	}

	/// <summary>
	/// Uses 12 bytes per record node. 357913941 is the largest count whose 12-byte size fits in 32
	/// bits, so above it the size saturates to uint.MaxValue. For example, 400 nodes is 4800 bytes
	/// and takes the aligned path.
	/// </summary>
	internal static unsafe ItemPointer* AllocateRecordNodes(ItemHandle* handle, uint count)
	{
		uint num = count * 12u;
		if (357913941u < count)
		{
			num = uint.MaxValue;
		}
		void* result;
		if (num >= 4096u)
		{
			result = AllocateAlignedBlock(num);
		}
		else
		{
			result = ((num == 0u) ? null : AllocatePage(num));
		}
		return (ItemPointer*)result;
	}

	internal static unsafe sbyte* ByteSelf(sbyte* value)
	{
		return value;
	}

	internal static unsafe void CopyCharValue(BlockNine* block, sbyte* target, sbyte* source)
	{
		*target = *source;
	}

	internal static unsafe NodeVectorStorage* InitNodeVectorStorage(NodeVectorStorage* storage, AllocatorTag2 tag)
	{
		*(int*)storage = 0;
		*(int*)((nint)storage + 4) = 0;
		*(int*)((nint)storage + 8) = 0;
		return storage;
	}

	internal static unsafe ManagedVector* InitManagedVector(ManagedVector* vector, AllocatorTag2 tag)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		return vector;
	}

	internal static unsafe HashHeader* InitRecordSpan(HashHeader* header, AllocatorTag2 tag)
	{
		*(int*)header = 0;
		*(int*)((nint)header + 4) = 0;
		*(int*)((nint)header + 8) = 0;
		return header;
	}

	/// <summary>
	/// Passes the node and 12 bytes to CommitMemory; the handle is not read.
	/// </summary>
	internal static unsafe void AssignRecordVectorNode(ItemHandle* handle, ItemPointer* node)
	{
		void* ptr = (void*)node;
		CommitMemory(ptr, 12u);
	}

	/// <summary>
	/// Zeroes only two fields, matching the two-int layout that the record-node helpers use.
	/// </summary>
	internal static unsafe RawItemView* InitRecordHeader(RawItemView* view, AllocatorTag2 tag)
	{
		*(int*)view = 0;
		*(int*)((nint)view + 4) = 0;
		return view;
	}

	internal static unsafe NodeBlock** RecordPtrSelf(NodeBlock** slot)
	{
		return slot;
	}

	internal static unsafe void AssignRecordVectorPtr(ItemHandle* handle, NodeBlock** slot)
	{
	}

	internal static unsafe ItemPointer** RecordNodeSlotSelf(ItemPointer** slot)
	{
		return slot;
	}

	/// <summary>
	/// Copies the pointer stored in source into target; the handle is not read.
	/// </summary>
	internal static unsafe void AssignRecordNodeSlots(ItemHandle* handle, ItemPointer** target, ItemPointer** source)
	{
		*(int*)target = *(int*)source;
	}

	/// <summary>
	/// Zeroes the three 4-byte fields and returns the same pointer so the call can be chained, as
	/// do the Init helpers that follow.
	/// </summary>
	internal static unsafe NodeVectorHandle* InitNodeVectorHandle(NodeVectorHandle* handle)
	{
		*(int*)handle = 0;
		*(int*)((nint)handle + 4) = 0;
		*(int*)((nint)handle + 8) = 0;
		return handle;
	}

	internal static unsafe MemoryWrapper* InitMemoryWrapper(MemoryWrapper* wrapper)
	{
		*(int*)wrapper = 0;
		*(int*)((nint)wrapper + 4) = 0;
		*(int*)((nint)wrapper + 8) = 0;
		return wrapper;
	}

	internal static unsafe RecordIterator* InitRecordIterator(RecordIterator* iterator)
	{
		*(int*)iterator = 0;
		*(int*)((nint)iterator + 4) = 0;
		*(int*)((nint)iterator + 8) = 0;
		return iterator;
	}

	/// <summary>
	/// Returns the view unchanged, as LinkNodeSelf does for its allocator.
	/// </summary>
	internal static unsafe NodeVectorView* NodeVectorViewSelf(NodeVectorView* view)
	{
		return view;
	}

	internal static unsafe FloatBlockAllocator2* LinkNodeSelf(FloatBlockAllocator2* allocator)
	{
		return allocator;
	}
}
