/*
 * Manages native growable arrays whose headers are three 32-bit pointer words: the element start
 * at offset 0, the end of the used elements at 4 and the end of the allocation at 8. Clear helpers
 * zero those words to make an empty header. Move helpers hand the words to another header and zero
 * the source, and Copy helpers duplicate fixed-size float records of 16 or 24 bytes. Push helpers
 * compare the end with the capacity end, then either copy into the next free slot and advance the
 * end by the element size, or pass the old end to a reallocating append; Append helpers skip that
 * check and need room already. A header must be cleared, or set up by InitZgStorage, before
 * anything is pushed to it, and after a move only the target refers to the buffer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Moves the bytes of the range [first, last) to destination with MoveMemory and returns the
	/// address just past the moved block; storage, guard and allocator are not read. The byte count
	/// is the plain address difference, so last must not lie before first. Example: first at 100
	/// and last at 148 give 48 bytes, and with destination at 500 the result is 548.
	/// </summary>
	internal static unsafe Slot* CopyRelocate(Slot* first, Slot* last, Slot* destination, SlotStorageRaw* storage, CharPtrRef guard, Allocator allocator)
	{
		uint byteCount;
		// Both addresses are narrowed to 32-bit ints before the subtraction, in line with the
		// 32-bit pointer words used throughout this file.
		byteCount = (uint)((int)((nint)last - (nint)first));
		MoveMemory((void*)destination, (void*)first, byteCount);
		return (Slot*)((int)byteCount + (nint)destination);
	}

	/// <summary>
	/// Stores value into *target as one 32-bit word, the same width every header field in this file
	/// is written with, so each pointer slot takes four bytes.
	/// </summary>
	internal static unsafe void WriteBytePointer(Slot** target, Slot* value)
	{
		*(int*)target = (int)value;
	}

	internal static unsafe Chunk* ZrPassThrough(Chunk* value)
	{
		return value;
	}

	/// <summary>
	/// Counts 16-byte elements by reading the addresses held in *first and *last, subtracting them
	/// and shifting the difference right by four; tag is not read. Example: *first = 1000 and *last
	/// = 1064 give 64 bytes, which is 4 elements.
	/// </summary>
	internal static unsafe int CountZr16(Chunk** first, Chunk** last, CountTag tag)
	{
		return *(int*)last - *(int*)first >> 4;
	}

	internal static unsafe Chunk* OffsetZr(Chunk* value, int offset)
	{
		return value;
	}

	internal static unsafe void SetZrPointer(Chunk** target, Chunk* value)
	{
		*(int*)target = (int)value;
	}

	internal static unsafe GroupList* ZhPassThrough(GroupList* value)
	{
		return value;
	}

	/// <summary>
	/// Same count as CountZr16 for 12-byte elements, using division because 12 is not a power of
	/// two; addresses 36 bytes apart give 3.
	/// </summary>
	internal static unsafe int CountZh12(GroupList** first, GroupList** last, CountTag tag)
	{
		return (*(int*)last - *(int*)first) / 12;
	}

	internal static unsafe GroupList* OffsetZh(GroupList* value, int offset)
	{
		return value;
	}

	internal static unsafe void SetZhPointer(GroupList** target, GroupList* value)
	{
		*(int*)target = (int)value;
	}

	internal static unsafe Group* ZePassThrough(Group* value)
	{
		return value;
	}

	/// <summary>
	/// Counts 20-byte elements; addresses 60 bytes apart give 3.
	/// </summary>
	internal static unsafe int CountZe20(Group** first, Group** last, CountTag tag)
	{
		return (*(int*)last - *(int*)first) / 20;
	}

	internal static unsafe Group* OffsetZe(Group* value, int offset)
	{
		return value;
	}

	internal static unsafe void SetZePointer(Group** target, Group* value)
	{
		*(int*)target = (int)value;
	}

	/// <summary>
	/// Counts 12-byte ItemVector headers, the same three-word size that the clear and move helpers
	/// below operate on.
	/// </summary>
	internal static unsafe int CountZg12(ItemVector** first, ItemVector** last, CountTag tag)
	{
		return (*(int*)last - *(int*)first) / 12;
	}

	internal static unsafe ItemVector* OffsetZg(ItemVector* value, int offset)
	{
		return value;
	}

	internal static unsafe void SetZgPointer(ItemVector** target, ItemVector* value)
	{
		*(int*)target = (int)value;
	}

	/// <summary>
	/// Destroys the list's contents through DisposeSlotList, then also frees the 12-byte header
	/// block with DeleteSized when bit 0 of flags is set. The same address is returned either way,
	/// so a caller that passed bit 0 must not touch it afterwards.
	/// </summary>
	internal static unsafe void* InitZkBuffer(SlotList* list, uint flags)
	{
		DisposeSlotList(list);
		if ((flags & 1u) != 0u)
		{
			DeleteSized((void*)list, 12u);
		}
		return (void*)list;
	}

	/// <summary>
	/// The chunk is disposed as a GroupList but freed with size 16, so its block is four bytes
	/// larger than the 12-byte headers freed by the neighbouring functions.
	/// </summary>
	internal static unsafe void* InitZrBuffer(Chunk* chunk, uint flags)
	{
		DisposeGroupList((GroupList*)chunk);
		if ((flags & 1u) != 0u)
		{
			DeleteSized((void*)chunk, 16u);
		}
		return (void*)chunk;
	}

	internal static unsafe void* InitZhBuffer(GroupList* list, uint flags)
	{
		DisposeGroupList(list);
		if ((flags & 1u) != 0u)
		{
			DeleteSized((void*)list, 12u);
		}
		return (void*)list;
	}

	internal static unsafe void* InitZgBuffer(ItemVector* vector, uint flags)
	{
		DisposeItemVector(vector);
		if ((flags & 1u) != 0u)
		{
			DeleteSized((void*)vector, 12u);
		}
		return (void*)vector;
	}

	/// <summary>
	/// Unlike InitZrBuffer, this only disposes the contents and never frees the header block, so
	/// whoever holds the header still owns it.
	/// </summary>
	internal static unsafe void ReleaseZr(Chunk* chunk)
	{
		DisposeGroupList((GroupList*)chunk);
	}

	internal static unsafe void ReleaseZk(SlotList* list)
	{
		DisposeSlotList(list);
	}

	internal static unsafe void ReleaseZh(GroupList* list)
	{
		DisposeGroupList(list);
	}

	internal static unsafe void ReleaseZg(ItemVector* vector)
	{
		DisposeItemVector(vector);
	}

	internal static unsafe Bounds3* ZpPassThrough(Bounds3* value)
	{
		return value;
	}

	internal static unsafe Slot* ZqPassThrough(Slot* value)
	{
		return value;
	}

	internal static unsafe Vector34* ZoPassThrough(Vector34* value)
	{
		return value;
	}

	internal static unsafe SlotList* ZkPassThrough(SlotList* value)
	{
		return value;
	}

	internal static unsafe Chunk* ZrIdentity(Chunk* value)
	{
		return value;
	}

	internal static unsafe GroupList* ZhIdentity(GroupList* value)
	{
		return value;
	}

	internal static unsafe ItemVector* ZgPassThrough(ItemVector* value)
	{
		return value;
	}

	/// <summary>
	/// Zeroes the three header words; view is not read. With end and capacity end both zero, the
	/// push helpers below find no room and take their reallocating path on the first push.
	/// </summary>
	internal static unsafe void ClearZkHeader(BufferView2* view, SlotList* list)
	{
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
	}

	internal static unsafe void ClearZhHeader(NativeCellList* cells, GroupList* list)
	{
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
	}

	/// <summary>
	/// Forwards only group to DisposeGroup; allocator is not read.
	/// </summary>
	internal static unsafe void DestroyZe(NativeListAllocator* allocator, Group* group)
	{
		DisposeGroup(group);
	}

	internal static unsafe void ClearZgHeader(ItemPool* pool, ItemVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
	}

	internal static unsafe Vector34* ZoIdentity(Vector34* value)
	{
		return value;
	}

	/// <summary>
	/// Assigns through AssignVector, whereas AssignZoAlt below copies the four floats directly with
	/// CopyVector4.
	/// </summary>
	internal static unsafe void AssignZo(VectorHeader2* header, Vector34* target, Vector34* source)
	{
		AssignVector(target, source);
	}

	/// <summary>
	/// The word at inserter+4 is a write cursor. The value's four floats are copied to the cursor
	/// address, and the cursor then advances by 16 bytes so the next append lands right after it.
	/// Example: a cursor at 2000 becomes 2016. No capacity is checked, so the caller must have
	/// reserved room.
	/// </summary>
	internal static unsafe void AppendZo(Vector34Inserter* inserter, Vector34* value)
	{
		CopyVector4((Vector34*)(*(int*)((nint)inserter + 4)), value);
		*(int*)((nint)inserter + 4) = *(int*)((nint)inserter + 4) + 16;
	}

	/// <summary>
	/// Same cursor pattern for six-float Bounds3 values, advancing 24 bytes per append.
	/// </summary>
	internal static unsafe void AppendZp(Bounds3Inserter* inserter, Bounds3* value)
	{
		CopyVector6((Bounds3*)(*(int*)((nint)inserter + 4)), value);
		*(int*)((nint)inserter + 4) = *(int*)((nint)inserter + 4) + 24;
	}

	/// <summary>
	/// Appends by moving rather than copying: MoveZk transfers the source list's three words into
	/// the cursor slot and zeroes the source, then the cursor advances 12 bytes.
	/// </summary>
	internal static unsafe void AppendZk(SlotListInserter* inserter, SlotList* value)
	{
		MoveZk((SlotList*)(*(int*)((nint)inserter + 4)), value);
		*(int*)((nint)inserter + 4) = *(int*)((nint)inserter + 4) + 12;
	}

	/// <summary>
	/// Same byte move as CopyRelocate, taking only the range and the destination.
	/// </summary>
	internal static unsafe Slot* CopyRelocateRange(Slot* first, Slot* last, Slot* destination)
	{
		uint byteCount;
		byteCount = (uint)((int)((nint)last - (nint)first));
		MoveMemory((void*)destination, (void*)first, byteCount);
		return (Slot*)((int)byteCount + (nint)destination);
	}

	/// <summary>
	/// Moves GroupList headers into the cursor slot the same way AppendZk moves SlotList headers.
	/// </summary>
	internal static unsafe void AppendZh(GroupListInserter* inserter, GroupList* value)
	{
		MoveZh((GroupList*)(*(int*)((nint)inserter + 4)), value);
		*(int*)((nint)inserter + 4) = *(int*)((nint)inserter + 4) + 12;
	}

	/// <summary>
	/// Moves ItemVector headers; AppendZgAlt instead copies with CopyItemVector and leaves the
	/// source unchanged.
	/// </summary>
	internal static unsafe void AppendZg(ItemVectorInserter* inserter, ItemVector* value)
	{
		MoveZg((ItemVector*)(*(int*)((nint)inserter + 4)), value);
		*(int*)((nint)inserter + 4) = *(int*)((nint)inserter + 4) + 12;
	}

	/// <summary>
	/// Zeroes the chunk's first 12 bytes and returns it for chaining; the remaining four bytes of
	/// its 16-byte block, as freed by InitZrBuffer, are not written.
	/// </summary>
	internal static unsafe Chunk* ClearZrHeader(Chunk* value)
	{
		*(int*)value = 0;
		*(int*)((nint)value + 4) = 0;
		*(int*)((nint)value + 8) = 0;
		return value;
	}

	internal static unsafe SlotList* ClearZkHeaderInit(SlotList* value)
	{
		*(int*)value = 0;
		*(int*)((nint)value + 4) = 0;
		*(int*)((nint)value + 8) = 0;
		return value;
	}

	internal static unsafe GroupList* ClearZhHeaderInit(GroupList* value)
	{
		*(int*)value = 0;
		*(int*)((nint)value + 4) = 0;
		*(int*)((nint)value + 8) = 0;
		return value;
	}

	internal static unsafe ItemVector* ClearZgHeaderInit(ItemVector* value)
	{
		*(int*)value = 0;
		*(int*)((nint)value + 4) = 0;
		*(int*)((nint)value + 8) = 0;
		return value;
	}

	internal static unsafe SlotPointers* ClearZuHeader(SlotPointers* value)
	{
		*(int*)value = 0;
		*(int*)((nint)value + 4) = 0;
		*(int*)((nint)value + 8) = 0;
		return value;
	}

	internal static unsafe VectorPointers* ClearZxHeader(VectorPointers* value)
	{
		*(int*)value = 0;
		*(int*)((nint)value + 4) = 0;
		*(int*)((nint)value + 8) = 0;
		return value;
	}

	internal static unsafe GroupPointers* ClearZzHeader(GroupPointers* value)
	{
		*(int*)value = 0;
		*(int*)((nint)value + 4) = 0;
		*(int*)((nint)value + 8) = 0;
		return value;
	}

	internal static unsafe Vector34* ZoIdentityAlt(Vector34* value)
	{
		return value;
	}

	internal static unsafe void AssignZoAlt(VectorHeader2* header, Vector34* target, Vector34* source)
	{
		CopyVector4(target, source);
	}

	internal static unsafe Bounds3* ZpIdentity(Bounds3* value)
	{
		return value;
	}

	internal static unsafe void AssignZp(BufferHandle2* handle, Bounds3* target, Bounds3* source)
	{
		CopyVector6(target, source);
	}

	internal static unsafe SlotList* ZkIdentity(SlotList* value)
	{
		return value;
	}

	internal static unsafe void AssignZk(BufferView2* view, SlotList* target, SlotList* source)
	{
		MoveZk(target, source);
	}

	internal static unsafe Chunk* ZrIdentityAlt(Chunk* value)
	{
		return value;
	}

	internal static unsafe GroupList* ZhIdentityAlt(GroupList* value)
	{
		return value;
	}

	internal static unsafe void AssignZh(NativeCellList* cells, GroupList* target, GroupList* source)
	{
		MoveZh(target, source);
	}

	internal static unsafe Group* ZeIdentity(Group* value)
	{
		return value;
	}

	internal static unsafe ItemVector* ZgIdentityAlt(ItemVector* value)
	{
		return value;
	}

	internal static unsafe void AssignZg(ItemPool* pool, ItemVector* target, ItemVector* source)
	{
		MoveZg(target, source);
	}

	/// <summary>
	/// Only the three words are zeroed; tag is not read.
	/// </summary>
	internal static unsafe TripleBlockView* ClearAal(TripleBlockView* view, InitTag tag)
	{
		*(int*)view = 0;
		*(int*)((nint)view + 4) = 0;
		*(int*)((nint)view + 8) = 0;
		return view;
	}

	internal static unsafe VectorHeaderSource* ClearAac(VectorHeaderSource* source, InitTag tag)
	{
		*(int*)source = 0;
		*(int*)((nint)source + 4) = 0;
		*(int*)((nint)source + 8) = 0;
		return source;
	}

	internal static unsafe SeptBlockView* ClearAao(SeptBlockView* view, InitTag tag)
	{
		*(int*)view = 0;
		*(int*)((nint)view + 4) = 0;
		*(int*)((nint)view + 8) = 0;
		return view;
	}

	/// <summary>
	/// Copies four consecutive floats (16 bytes) from source to target and returns target; this is
	/// the 16-byte element stride used by ZgElementAt and InitZgStorage.
	/// </summary>
	internal static unsafe Vector34* CopyVector4(Vector34* target, Vector34* source)
	{
		*(float*)target = *(float*)source;
		*(float*)((nint)target + 4) = *(float*)((nint)source + 4);
		*(float*)((nint)target + 8) = *(float*)((nint)source + 8);
		*(float*)((nint)target + 12) = *(float*)((nint)source + 12);
		return target;
	}

	/// <summary>
	/// Copies six floats (24 bytes). The last two offsets, written as 12+4 and 12+8, are bytes 16
	/// and 20, so the second group of three floats starts at byte 12.
	/// </summary>
	[SpecialName]
	internal static unsafe Bounds3* CopyVector6(Bounds3* target, Bounds3* source)
	{
		*(float*)target = *(float*)source;
		*(float*)((nint)target + 4) = *(float*)((nint)source + 4);
		*(float*)((nint)target + 8) = *(float*)((nint)source + 8);
		*(float*)((nint)target + 12) = *(float*)((nint)source + 12);
		*(float*)((nint)target + 12 + 4) = *(float*)((nint)source + 12 + 4);
		*(float*)((nint)target + 12 + 8) = *(float*)((nint)source + 12 + 8);
		return target;
	}

	internal static unsafe SlotStorageView* ClearZ6(SlotStorageView* view)
	{
		*(int*)view = 0;
		*(int*)((nint)view + 4) = 0;
		*(int*)((nint)view + 8) = 0;
		return view;
	}

	internal static unsafe VectorFacade* ClearAae(VectorFacade* facade)
	{
		*(int*)facade = 0;
		*(int*)((nint)facade + 4) = 0;
		*(int*)((nint)facade + 8) = 0;
		return facade;
	}

	/// <summary>
	/// Transfers ownership of a list header by copying its three words to target and then zeroing
	/// source, so only target still refers to the element buffer and source reads as an empty
	/// header. Target's previous words are overwritten without being disposed, so target must be
	/// empty or already released.
	/// </summary>
	internal static unsafe SlotList* MoveZk(SlotList* target, SlotList* source)
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		*(int*)((nint)target + 8) = *(int*)((nint)source + 8);
		*(int*)source = 0;
		*(int*)((nint)source + 4) = 0;
		*(int*)((nint)source + 8) = 0;
		return target;
	}

	internal static unsafe SlotStorageRaw* Z7Identity(SlotStorageRaw* value)
	{
		return value;
	}

	internal static unsafe DescriptorFacade* ClearAaf(DescriptorFacade* facade)
	{
		*(int*)facade = 0;
		*(int*)((nint)facade + 4) = 0;
		*(int*)((nint)facade + 8) = 0;
		return facade;
	}

	internal static unsafe GroupList* MoveZh(GroupList* target, GroupList* source)
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		*(int*)((nint)target + 8) = *(int*)((nint)source + 8);
		*(int*)source = 0;
		*(int*)((nint)source + 4) = 0;
		*(int*)((nint)source + 8) = 0;
		return target;
	}

	internal static unsafe NativeListAllocator* AagIdentity(NativeListAllocator* value)
	{
		return value;
	}

	internal static unsafe ItemVector* MoveZg(ItemVector* target, ItemVector* source)
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		*(int*)((nint)target + 8) = *(int*)((nint)source + 8);
		*(int*)source = 0;
		*(int*)((nint)source + 4) = 0;
		*(int*)((nint)source + 8) = 0;
		return target;
	}

	internal static unsafe VectorHeader2* ZyIdentity(VectorHeader2* value)
	{
		return value;
	}

	/// <summary>
	/// Performs the same transfer as MoveZk; allocator is not read and nothing is returned.
	/// </summary>
	internal static unsafe void MoveZkWithAllocator(SlotList* target, SlotList* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		*(int*)((nint)target + 8) = *(int*)((nint)source + 8);
		*(int*)source = 0;
		*(int*)((nint)source + 4) = 0;
		*(int*)((nint)source + 8) = 0;
	}

	internal static unsafe void MoveZhWithAllocator(GroupList* target, GroupList* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		*(int*)((nint)target + 8) = *(int*)((nint)source + 8);
		*(int*)source = 0;
		*(int*)((nint)source + 4) = 0;
		*(int*)((nint)source + 8) = 0;
	}

	internal static unsafe ItemPool* Z1Identity(ItemPool* value, ItemPool* other)
	{
		return value;
	}

	internal static unsafe void MoveZgWithAllocator(ItemVector* target, ItemVector* source, Allocator allocator)
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		*(int*)((nint)target + 8) = *(int*)((nint)source + 8);
		*(int*)source = 0;
		*(int*)((nint)source + 4) = 0;
		*(int*)((nint)source + 8) = 0;
	}

	internal static unsafe void NoOpZu(SlotPointers* target, SlotPointers* source)
	{
	}

	internal static unsafe void NoOpZx(VectorPointers* target, VectorPointers* source)
	{
	}

	internal static unsafe void NoOpZz(GroupPointers* target, GroupPointers* source)
	{
	}

	internal static unsafe void AppendZgAlt(ItemVectorInserter* inserter, ItemVector* value)
	{
		CopyItemVector((ItemVector*)(*(int*)((nint)inserter + 4)), value);
		*(int*)((nint)inserter + 4) = *(int*)((nint)inserter + 4) + 12;
	}

	internal static unsafe SlotStorageRaw* Z7IdentityAlt(SlotStorageRaw* value)
	{
		return value;
	}

	/// <summary>
	/// Zeroes the three pointer words; storage is not read.
	/// </summary>
	internal static unsafe SlotPointers* ClearZu(SlotPointers* pointers, SlotStorageRaw* storage)
	{
		*(int*)pointers = 0;
		*(int*)((nint)pointers + 4) = 0;
		*(int*)((nint)pointers + 8) = 0;
		return pointers;
	}

	internal static unsafe NativeListAllocator* AagIdentityAlt(NativeListAllocator* value)
	{
		return value;
	}

	internal static unsafe GroupPointers* ClearZz(GroupPointers* pointers, NativeListAllocator* allocator)
	{
		*(int*)pointers = 0;
		*(int*)((nint)pointers + 4) = 0;
		*(int*)((nint)pointers + 8) = 0;
		return pointers;
	}

	internal static unsafe ItemPointers* ClearZ0(ItemPointers* pointers, ItemPool* pool)
	{
		*(int*)pointers = 0;
		*(int*)((nint)pointers + 4) = 0;
		*(int*)((nint)pointers + 8) = 0;
		return pointers;
	}

	internal static unsafe VectorHeader2* ZyIdentityAlt(VectorHeader2* value)
	{
		return value;
	}

	internal static unsafe VectorPointers* ClearZx(VectorPointers* pointers, VectorHeader2* header)
	{
		*(int*)pointers = 0;
		*(int*)((nint)pointers + 4) = 0;
		*(int*)((nint)pointers + 8) = 0;
		return pointers;
	}

	/// <summary>
	/// Sets up an ItemVector with room for capacity 16-byte elements and no elements in use. The
	/// header is zeroed first, so it is a valid empty vector even when the function returns early.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool InitZgStorage(ItemVector* vector, uint capacity)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		// A capacity of zero allocates nothing, leaves the zeroed header in place and returns
		// false.
		if (capacity == 0u)
		{
			return false;
		}
		// A capacity above 268435455 goes to ThrowLengthError before any allocation happens.
		if (capacity > 268435455u)
		{
			ThrowLengthError();
		}
		Vector34* storage;
		// Start and end both receive storage, and the capacity end becomes storage + capacity*16.
		// Example: capacity 4 with storage at 1000 gives start = end = 1000 and capacity end =
		// 1064.
		storage = AllocateBuffer((VectorHeader2*)vector, capacity);
		*(int*)vector = (int)storage;
		*(int*)((nint)vector + 4) = (int)storage;
		*(int*)((nint)vector + 8) = (int)((int)capacity * 16 + (nint)storage);
		return true;
	}

	internal static unsafe ItemVector* ZgIdentityPlain(ItemVector* value)
	{
		return value;
	}

	internal static unsafe void AssignZgAlt(ItemPool* pool, ItemVector* target, ItemVector* source)
	{
		CopyItemVector(target, source);
	}

	/// <summary>
	/// Hands the copy of [first, last) to destination to CopyVectorRange, passing the vector as its
	/// header type, and returns whatever that call returns.
	/// </summary>
	internal static unsafe Vector34* ReserveZo(ItemVector* vector, Vector34* first, Vector34* last, Vector34* destination)
	{
		return CopyVectorRange(first, last, destination, (VectorHeader2*)vector);
	}

	internal static unsafe SlotStorageRaw* Z7IdentityPlain(SlotStorageRaw* value)
	{
		return value;
	}

	/// <summary>
	/// The allocator and storage arguments are not read; only the view's three words are zeroed.
	/// </summary>
	internal static unsafe TripleBlockView* ClearAalWithBh(TripleBlockView* view, Allocator3 allocator, SlotStorageRaw* storage)
	{
		*(int*)view = 0;
		*(int*)((nint)view + 4) = 0;
		*(int*)((nint)view + 8) = 0;
		return view;
	}

	internal static unsafe NativeListAllocator* AagPassThrough(NativeListAllocator* value)
	{
		return value;
	}

	internal static unsafe SeptBlockView* ClearAaoWithBh(SeptBlockView* view, Allocator3 allocator, NativeListAllocator* listAllocator)
	{
		*(int*)view = 0;
		*(int*)((nint)view + 4) = 0;
		*(int*)((nint)view + 8) = 0;
		return view;
	}

	internal static unsafe ItemPool* Z1PassThrough(ItemPool* value)
	{
		return value;
	}

	internal static unsafe HeaderBlockView* ClearAahWithBh(HeaderBlockView* view, Allocator3 allocator, ItemPool* pool)
	{
		*(int*)view = 0;
		*(int*)((nint)view + 4) = 0;
		*(int*)((nint)view + 8) = 0;
		return view;
	}

	internal static unsafe VectorHeader2* ZyPassThrough(VectorHeader2* value)
	{
		return value;
	}

	internal static unsafe VectorHeaderSource* ClearAacWithBh(VectorHeaderSource* source, Allocator3 allocator, VectorHeader2* header)
	{
		*(int*)source = 0;
		*(int*)((nint)source + 4) = 0;
		*(int*)((nint)source + 8) = 0;
		return source;
	}

	internal static unsafe VectorHeader2* ZyIdentityPair(VectorHeader2* value, VectorHeader2* other)
	{
		return value;
	}

	/// <summary>
	/// Writes 4 into the first word and 0 into the second; InitAa5 and InitAa4 begin their records
	/// with the same two words.
	/// </summary>
	internal static unsafe ItemHeader* InitAba(ItemHeader* header)
	{
		*(int*)header = 4;
		*(int*)((nint)header + 4) = 0;
		return header;
	}

	/// <summary>
	/// After the two header words, zeroes the seven floats at offsets 16 through 40; bytes 8 to 15
	/// are not written here.
	/// </summary>
	internal static unsafe NativeIndexItem* InitAa5(NativeIndexItem* item)
	{
		*(int*)item = 4;
		*(int*)((nint)item + 4) = 0;
		*(float*)((nint)item + 40) = 0f;
		*(float*)((nint)item + 24) = 0f;
		*(float*)((nint)item + 20) = 0f;
		*(float*)((nint)item + 16) = 0f;
		*(float*)((nint)item + 36) = 0f;
		*(float*)((nint)item + 32) = 0f;
		*(float*)((nint)item + 28) = 0f;
		return item;
	}

	/// <summary>
	/// Writes the same two header words as InitAba, then initialises the block entry embedded at
	/// offset 16 through InitBlockEntry.
	/// </summary>
	internal static unsafe NativeItem* InitAa4(NativeItem* item)
	{
		*(int*)item = 4;
		*(int*)((nint)item + 4) = 0;
		InitBlockEntry((BlockEntry*)((nint)item + 16));
		return item;
	}

	/// <summary>
	/// Fills ten four-byte fields with fixed start values, an int at offsets 0 and 36 and floats in
	/// between. The three floats at offsets 24, 28 and 32 share one magnitude, and the last two are
	/// negated.
	/// </summary>
	internal static unsafe RenderDefaults* InitAbbDefaults(RenderDefaults* defaults)
	{
		*(int*)defaults = 0;
		*(float*)((nint)defaults + 4) = 0f;
		*(float*)((nint)defaults + 8) = 60f;
		*(float*)((nint)defaults + 12) = 300f;
		*(float*)((nint)defaults + 16) = 5f;
		*(float*)((nint)defaults + 20) = 200f;
		*(float*)((nint)defaults + 24) = 0.04884005f;
		*(float*)((nint)defaults + 28) = -0.04884005f;
		*(float*)((nint)defaults + 32) = -0.04884005f;
		*(int*)((nint)defaults + 36) = 1500;
		return defaults;
	}

	internal static unsafe Affine3* ClearAbc(Affine3* value)
	{
		*(int*)value = 0;
		*(int*)((nint)value + 4) = 0;
		*(int*)((nint)value + 8) = 0;
		return value;
	}

	internal static unsafe Affine4* ClearAbd(Affine4* value)
	{
		*(int*)value = 0;
		*(int*)((nint)value + 4) = 0;
		*(int*)((nint)value + 8) = 0;
		return value;
	}

	internal static unsafe Matrix4Pair* ClearAbe(Matrix4Pair* value)
	{
		*(int*)value = 0;
		*(int*)((nint)value + 4) = 0;
		*(int*)((nint)value + 8) = 0;
		return value;
	}

	/// <summary>
	/// Disposes only the block list embedded at offset 24; the shape's other fields are left as
	/// they are.
	/// </summary>
	internal static unsafe void DestroyAa6(Shape* shape)
	{
		DisposeBlockList((BlockList*)((nint)shape + 24));
	}

	/// <summary>
	/// Reinterprets the value as an EntryList3 at the same address and disposes it; the next few
	/// destroy helpers follow this pattern with their own list types.
	/// </summary>
	internal static unsafe void DestroyAbc(Affine3* value)
	{
		DisposeEntryList((EntryList3*)value);
	}

	internal static unsafe void DestroyAbd(Affine4* value)
	{
		DisposeChunkList((ChunkList*)value);
	}

	internal static unsafe Affine3Pair* ClearAbf(Affine3Pair* value)
	{
		*(int*)value = 0;
		*(int*)((nint)value + 4) = 0;
		*(int*)((nint)value + 8) = 0;
		return value;
	}

	internal static unsafe void DestroyAbf(Affine3Pair* value)
	{
		DisposeCellList((CellList*)value);
	}

	internal static unsafe void DestroyAbe(Matrix4Pair* value)
	{
		DisposeChannelTail((ChannelTail*)value);
	}

	internal static unsafe void AddLeToAbg(BucketRange* range, BlockVector* value)
	{
		PushLeToAbg(range, value);
	}

	/// <summary>
	/// Appends one BlockVector, growing the range when needed. The word at +4 is the end of the
	/// used elements and the word at +8 the end of the allocation. When they are equal,
	/// ReallocAppendBlockVector receives the old end as the insert position; otherwise the value is
	/// copied into the free slot and the end moves up 12 bytes. Example: end 3000 and capacity end
	/// 3036 copy to 3000 and leave the end at 3012.
	/// </summary>
	internal static unsafe void PushLeToAbg(BucketRange* range, BlockVector* value)
	{
		uint end;
		end = (uint)(*(int*)((nint)range + 4));
		bool hasRoom;
		// A freshly cleared range, with all words zero, also counts as full here, so its first
		// push goes to the reallocating path.
		if (*(int*)((nint)range + 8) == (int)end)
		{
			hasRoom = false;
		}
		else
		{
			hasRoom = true;
		}
		if (hasRoom)
		{
			CopyBlockVector((BlockVector*)end, value);
			*(int*)((nint)range + 4) = *(int*)((nint)range + 4) + 12;
		}
		else
		{
			ReallocAppendBlockVector(range, (BlockVector*)end, value);
		}
	}

	/// <summary>
	/// Unchecked append that copies into the end slot and advances it 12 bytes without comparing
	/// against the capacity end; callers must already know there is room, as PushLeToAbg does
	/// before its own copy.
	/// </summary>
	internal static unsafe void AppendLeToAbg(BucketRange* range, BlockVector* value)
	{
		CopyBlockVector((BlockVector*)(*(int*)((nint)range + 4)), value);
		*(int*)((nint)range + 4) = *(int*)((nint)range + 4) + 12;
	}

	internal static unsafe void DestroyAbg(BucketRange* range)
	{
		DisposeBucketRange(range);
	}

	internal static unsafe BucketRange* ClearAbg(BucketRange* range)
	{
		*(int*)range = 0;
		*(int*)((nint)range + 4) = 0;
		*(int*)((nint)range + 8) = 0;
		return range;
	}

	internal static unsafe void AddAbiToAbh(NativeRecordList* list, NativeRecord* value)
	{
		PushAbiToAbh(list, value);
	}

	/// <summary>
	/// Same push-or-grow logic as PushLeToAbg, for 12-byte NativeRecord elements.
	/// </summary>
	internal static unsafe void PushAbiToAbh(NativeRecordList* list, NativeRecord* value)
	{
		uint end;
		end = (uint)(*(int*)((nint)list + 4));
		bool hasRoom;
		if (*(int*)((nint)list + 8) == (int)end)
		{
			hasRoom = false;
		}
		else
		{
			hasRoom = true;
		}
		if (hasRoom)
		{
			CopyNativeRecord((NativeRecord*)end, value);
			*(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 12;
		}
		else
		{
			ReallocAppendNativeRecord(list, (NativeRecord*)end, value);
		}
	}

	/// <summary>
	/// Unchecked counterpart of PushAbiToAbh; room must already exist.
	/// </summary>
	internal static unsafe void AppendAbiToAbh(NativeRecordList* list, NativeRecord* value)
	{
		CopyNativeRecord((NativeRecord*)(*(int*)((nint)list + 4)), value);
		*(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 12;
	}

	internal static unsafe void DestroyAbh(NativeRecordList* list)
	{
		DisposeNativeRecordList(list);
	}

	internal static unsafe NativeRecordList* ClearAbh(NativeRecordList* list)
	{
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
		return list;
	}

	internal static unsafe void AddAbkToAbj(NativeEntryList* list, NativeEntry* value)
	{
		PushAbkToAbj(list, value);
	}

	/// <summary>
	/// Same push-or-grow logic, for 12-byte NativeEntry elements.
	/// </summary>
	internal static unsafe void PushAbkToAbj(NativeEntryList* list, NativeEntry* value)
	{
		uint end;
		end = (uint)(*(int*)((nint)list + 4));
		bool hasRoom;
		if (*(int*)((nint)list + 8) == (int)end)
		{
			hasRoom = false;
		}
		else
		{
			hasRoom = true;
		}
		if (hasRoom)
		{
			CopyNativeEntry((NativeEntry*)end, value);
			*(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 12;
		}
		else
		{
			ReallocAppendNativeEntry(list, (NativeEntry*)end, value);
		}
	}

	internal static unsafe void AppendAbkToAbj(NativeEntryList* list, NativeEntry* value)
	{
		CopyNativeEntry((NativeEntry*)(*(int*)((nint)list + 4)), value);
		*(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 12;
	}

	internal static unsafe void DestroyAbj(NativeEntryList* list)
	{
		DisposeNativeEntryList(list);
	}

	internal static unsafe NativeEntryList* ClearAbj(NativeEntryList* list)
	{
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
		return list;
	}

	internal static unsafe void AddAa4ToAbi(NativeRecord* record, NativeItem* value)
	{
		PushAa4ToAbi(record, value);
	}

	/// <summary>
	/// NativeItem elements are 56 bytes, so on the path with room the end word advances by 56.
	/// </summary>
	internal static unsafe void PushAa4ToAbi(NativeRecord* record, NativeItem* value)
	{
		uint end;
		end = (uint)(*(int*)((nint)record + 4));
		bool hasRoom;
		if (*(int*)((nint)record + 8) == (int)end)
		{
			hasRoom = false;
		}
		else
		{
			hasRoom = true;
		}
		if (hasRoom)
		{
			CopyNativeItem((NativeItem*)end, value);
			*(int*)((nint)record + 4) = *(int*)((nint)record + 4) + 56;
		}
		else
		{
			ReallocAppendNativeItem(record, (NativeItem*)end, value);
		}
	}

	internal static unsafe void DestroyAbi(NativeRecord* record)
	{
		DisposeNativeRecord(record);
	}

	internal static unsafe NativeRecord* ClearAbi(NativeRecord* record)
	{
		*(int*)record = 0;
		*(int*)((nint)record + 4) = 0;
		*(int*)((nint)record + 8) = 0;
		return record;
	}

	internal static unsafe void AddAa5ToAbk(NativeEntry* entry, NativeIndexItem* value)
	{
		PushAa5ToAbk(entry, value);
	}

	internal static unsafe void DestroyAbk(NativeEntry* entry)
	{
		DisposeNativeEntry(entry);
	}

	internal static unsafe NativeEntry* ClearAbk(NativeEntry* entry)
	{
		*(int*)entry = 0;
		*(int*)((nint)entry + 4) = 0;
		*(int*)((nint)entry + 8) = 0;
		return entry;
	}

	internal static unsafe void AddZpToZm(BlockList* list, Bounds3* value)
	{
		PushZpToZm(list, value);
	}

	/// <summary>
	/// Same room check as the other push helpers, but the path with room delegates to AppendZpToZm,
	/// so the 24-byte copy and end bump live in one place.
	/// </summary>
	internal static unsafe void PushZpToZm(BlockList* list, Bounds3* value)
	{
		uint end;
		end = (uint)(*(int*)((nint)list + 4));
		bool hasRoom;
		if (*(int*)((nint)list + 8) == (int)end)
		{
			hasRoom = false;
		}
		else
		{
			hasRoom = true;
		}
		if (hasRoom)
		{
			AppendZpToZm(list, value);
		}
		else
		{
			ReallocAppendBounds(list, (Bounds3*)end, value);
		}
	}

	/// <summary>
	/// Copies a Bounds3 into the end slot and advances the end by 24 bytes; it performs no capacity
	/// check of its own.
	/// </summary>
	internal static unsafe void AppendZpToZm(BlockList* list, Bounds3* value)
	{
		CopyVector6((Bounds3*)(*(int*)((nint)list + 4)), value);
		*(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 24;
	}

	internal static unsafe void DestroyZm(BlockList* list)
	{
		DisposeBlockList(list);
	}

	internal static unsafe BlockList* ClearZm(BlockList* list)
	{
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
		return list;
	}

	internal static unsafe void DestroyZl(CellList* list)
	{
		DisposeCellList(list);
	}

	internal static unsafe CellList* ClearZl(CellList* list)
	{
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
		return list;
	}

	internal static unsafe void DestroyZj(ChunkList* list)
	{
		DisposeChunkList(list);
	}

	internal static unsafe ChunkList* ClearZj(ChunkList* list)
	{
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
		return list;
	}

	internal static unsafe void DestroyZi(EntryList3* list)
	{
		DisposeEntryList(list);
	}

	internal static unsafe EntryList3* ClearZi(EntryList3* list)
	{
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
		return list;
	}

	/// <summary>
	/// Returns the address of element index, computed as the start word plus index*16. Example:
	/// start 1000 and index 3 give 1048. The index is not checked against the end, so callers must
	/// keep it below the element count.
	/// </summary>
	internal static unsafe Vector34* ZgElementAt(ItemVector* vector, uint index)
	{
		return (Vector34*)((int)(index * 16u) + *(int*)vector);
	}

	internal static unsafe StoragePointers* ClearZs(StoragePointers* pointers)
	{
		*(int*)pointers = 0;
		*(int*)((nint)pointers + 4) = 0;
		*(int*)((nint)pointers + 8) = 0;
		return pointers;
	}

	internal static unsafe CellPointers* ClearZt(CellPointers* pointers)
	{
		*(int*)pointers = 0;
		*(int*)((nint)pointers + 4) = 0;
		*(int*)((nint)pointers + 8) = 0;
		return pointers;
	}

	internal static unsafe ChunkPointers* ClearZv(ChunkPointers* pointers)
	{
		*(int*)pointers = 0;
		*(int*)((nint)pointers + 4) = 0;
		*(int*)((nint)pointers + 8) = 0;
		return pointers;
	}

	/// <summary>
	/// Returns the address of the block's word at offset 4, the slot that the push helpers treat as
	/// a list's end pointer.
	/// </summary>
	internal static unsafe BlockVector** GetAblItemsPointer(NativeSlotBlock* block)
	{
		return (BlockVector**)((nint)block + 4);
	}

	/// <summary>
	/// Reinterprets the block as a ByteRange at the same address; nothing is copied.
	/// </summary>
	internal static unsafe ByteRange* AblAsAbm(NativeSlotBlock* block)
	{
		return (ByteRange*)block;
	}

	internal static unsafe NativeSlotBlock* ClearAbl(NativeSlotBlock* block)
	{
		*(int*)block = 0;
		*(int*)((nint)block + 4) = 0;
		*(int*)((nint)block + 8) = 0;
		return block;
	}

	/// <summary>
	/// Writes nothing; the range and the list are left unchanged.
	/// </summary>
	internal static unsafe void InsertLeNoOp(BucketRange* range, BlockVector* first, BlockVector* last)
	{
	}

	/// <summary>
	/// Compares the capacity-end word (+8) with the end word (+4). It returns false when they are
	/// equal, which includes a zeroed header, and true when a free slot remains, the same condition
	/// under which PushLeToAbg copies directly.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAbgEmpty(BucketRange* range)
	{
		bool result;
		if (*(int*)((nint)range + 8) == *(int*)((nint)range + 4))
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	internal static unsafe NativeItem** GetAbnItemsPointer(Buffer24Start* buffer)
	{
		return (NativeItem**)((nint)buffer + 4);
	}

	internal static unsafe NativeStoreViewB* AbnAsAbo(Buffer24Start* buffer)
	{
		return (NativeStoreViewB*)buffer;
	}

	internal static unsafe Buffer24Start* ClearAbn(Buffer24Start* buffer)
	{
		*(int*)buffer = 0;
		*(int*)((nint)buffer + 4) = 0;
		*(int*)((nint)buffer + 8) = 0;
		return buffer;
	}

	internal static unsafe NativeIndexItem** GetAbpItemsPointer(Buffer24End* buffer)
	{
		return (NativeIndexItem**)((nint)buffer + 4);
	}

	internal static unsafe NativeIndexView* AbpAsAbq(Buffer24End* buffer)
	{
		return (NativeIndexView*)buffer;
	}

	internal static unsafe Buffer24End* ClearAbp(Buffer24End* buffer)
	{
		*(int*)buffer = 0;
		*(int*)((nint)buffer + 4) = 0;
		*(int*)((nint)buffer + 8) = 0;
		return buffer;
	}

	internal static unsafe Range8Marker* ClearZw(Range8Marker* marker)
	{
		*(int*)marker = 0;
		*(int*)((nint)marker + 4) = 0;
		*(int*)((nint)marker + 8) = 0;
		return marker;
	}

	internal static unsafe NativeRecord** GetAbrItemsPointer(NativeRecordBlock* block)
	{
		return (NativeRecord**)((nint)block + 4);
	}

	internal static unsafe NativeRecordListView* AbrAsAbs(NativeRecordBlock* block)
	{
		return (NativeRecordListView*)block;
	}

	internal static unsafe NativeRecordBlock* ClearAbr(NativeRecordBlock* block)
	{
		*(int*)block = 0;
		*(int*)((nint)block + 4) = 0;
		*(int*)((nint)block + 8) = 0;
		return block;
	}

	internal static unsafe void InsertAbiNoOp(NativeRecordList* list, NativeRecord* first, NativeRecord* last)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAbhEmpty(NativeRecordList* list)
	{
		bool result;
		// Same comparison as IsAbgEmpty: true only while a free slot remains past the end.
		if (*(int*)((nint)list + 8) == *(int*)((nint)list + 4))
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	internal static unsafe NativeEntry** GetAbtItemsPointer(NativeEntryBlockB* block)
	{
		return (NativeEntry**)((nint)block + 4);
	}

	internal static unsafe NativeEntryView* AbtAsAbu(NativeEntryBlockB* block)
	{
		return (NativeEntryView*)block;
	}

	internal static unsafe NativeEntryBlockB* ClearAbt(NativeEntryBlockB* block)
	{
		*(int*)block = 0;
		*(int*)((nint)block + 4) = 0;
		*(int*)((nint)block + 8) = 0;
		return block;
	}

	internal static unsafe void InsertAbkNoOp(NativeEntryList* list, NativeEntry* first, NativeEntry* last)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAbjEmpty(NativeEntryList* list)
	{
		bool result;
		// Returns true only when the capacity end differs from the end, as in IsAbgEmpty.
		if (*(int*)((nint)list + 8) == *(int*)((nint)list + 4))
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	internal static unsafe void InsertAa4NoOp(NativeRecord* record, NativeItem* first, NativeItem* last)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAbiEmpty(NativeRecord* record)
	{
		bool result;
		if (*(int*)((nint)record + 8) == *(int*)((nint)record + 4))
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	internal static unsafe void InsertAa5NoOp(NativeEntry* entry, NativeIndexItem* first, NativeIndexItem* last)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAbkEmpty(NativeEntry* entry)
	{
		bool result;
		// Uses the same end-versus-capacity comparison; a zeroed entry returns false.
		if (*(int*)((nint)entry + 8) == *(int*)((nint)entry + 4))
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsZmEmpty(BlockList* list)
	{
		bool result;
		// True only when spare room exists, so it matches the branch PushZpToZm takes into
		// AppendZpToZm.
		if (*(int*)((nint)list + 8) == *(int*)((nint)list + 4))
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Returns the first argument; other is not read.
	/// </summary>
	internal static unsafe NativeListAllocator* AagSelect(NativeListAllocator* value, NativeListAllocator* other)
	{
		return value;
	}
}
