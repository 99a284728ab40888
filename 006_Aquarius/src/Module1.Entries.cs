/*
 * Works on raw native memory where every pointer field is stored as a 32-bit int, so each
 * three-word header holds addresses at offsets 0, 4 and 8 that bound a contiguous array of 36-,
 * 20-, 48-, 12- or 8-byte elements. Helpers zero these headers, move them by copying the three
 * words and zeroing the source, and index or count elements by dividing byte distances by the
 * element stride. Growth and allocation helpers cap element counts per stride so that count times
 * stride stays within 32 bits. Allocation sends requests of 4096 bytes or more to AllocateAligned,
 * smaller nonzero requests to due, and a zero size to null. Element-level work is handed to the
 * overloads named a, b and c, and many members only reinterpret or return a pointer or have empty
 * bodies.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
         /// <summary>
         /// Writes the target address as a 32-bit int into the first word of slot and returns slot,
         /// so the call can be chained inside a larger expression.
         /// </summary>
         internal static unsafe PointerSlot* StoreTarget(PointerSlot* slot, EntryBuffer2* target)
         {
             *(int*)slot = (int)target;
             return slot;
         }
         /// <summary>
         /// Reads the current length from the uint at offset 16 and chooses one of two calls based
         /// on count. Example: with a length of 10, a count of 4 calls bnb(buffer, 4), and a count
         /// of 15 calls a(buffer, 5, fill).
         /// </summary>
         internal unsafe static void ReserveBytes(CharBuffer2* buffer, uint count, sbyte fill)
         {
             uint length = (uint)(*(int*)((nint)buffer + 16));
             // Equality takes this branch, so a count equal to the length goes to bnb rather than
             // to a with a zero difference.
             if (count <= length)
             {
                 bnb(buffer, count);
             }
             else
             {
                 // Only the missing amount (count minus length) is passed, and the subtraction
                 // cannot wrap because this branch runs only when count is greater than length.
                 a(buffer, count - length, fill);
             }
         }
         /// <summary>
         /// Copies the byte at offset 0 and the ints at offsets 4 and 8 directly. The region at
         /// offset 12 is handed to bgy, and the three words at offset 36 are moved rather than
         /// copied.
         /// </summary>
         internal unsafe static RecordHeader* CopyRecord(RecordHeader* target, RecordHeader* source)
         {
             *(sbyte*)target = *(sbyte*)source;
             *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
             *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
             bgy((CharBuffer2*)((nint)target + 12), (CharBuffer2*)((nint)source + 12));
             // MoveAssignPair zeroes the source words at offsets 36 to 44. After this call the
             // source record keeps its leading fields but its trailing triple is empty.
             MoveAssignPair((Point3*)((nint)target + 36), (Point3*)((nint)source + 36));
             return target;
         }
         /// <summary>
         /// Only value is compared with zero. The handle argument is never read.
         /// </summary>
         [return: MarshalAs(UnmanagedType.U1)]
         internal unsafe static bool IsNotNull(NativeHandle* handle, Handle3* value)
         {
             return (nint)value != 0;
         }
         /// <summary>
         /// True when the words at offsets 0 and 4 hold the same address, so a triple that was
         /// zeroed by a reset counts as empty.
         /// </summary>
         [return: MarshalAs(UnmanagedType.U1)]
         internal unsafe static bool IsEmptyRange(Point3* range)
         {
             return *(int*)range == *(int*)((nint)range + 4);
         }
         /// <summary>
         /// Move-assigns a three-word triple. b is called on target while its old words are still
         /// in place, then the source words are copied across and the source is zeroed, so only
         /// target refers to the data afterwards.
         /// </summary>
         internal unsafe static Point3* MoveAssignPair(Point3* target, Point3* source)
         {
             // Without this self-check, moving a triple onto itself would copy its words onto
             // themselves and then zero them, which would lose the data.
             if ((nint)target != (nint)source)
             {
                 b(target);
                 *(int*)target = *(int*)source;
                 *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
                 *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
                 *(int*)source = 0;
                 *(int*)((nint)source + 4) = 0;
                 *(int*)((nint)source + 8) = 0;
             }
             return target;
         }
         internal unsafe static void NoOpTransfer(EmptyAllocator* allocator, EmptyTag* tag)
         {
         }
         /// <summary>
         /// Copies the three words and zeroes the source, without any call on target's old words
         /// and without a self-check. Target and source must be distinct addresses, because if they
         /// were the same the copied words would be zeroed immediately. The allocator argument is
         /// not read.
         /// </summary>
         internal unsafe static void MoveRangePair(Point3* target, Point3* source, Allocator allocator)
         {
             *(int*)target = *(int*)source;
             *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
             *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
             *(int*)source = 0;
             *(int*)((nint)source + 4) = 0;
             *(int*)((nint)source + 8) = 0;
         }
         internal unsafe static Point3* IdentityRangePair(Point3* range)
         {
             return range;
         }
         internal unsafe static void NoOpCopy(EmptyTag* target, EmptyTag* source)
         {
         }
         internal unsafe static void NoOpMove(EmptyTag* target, EmptyTag* source, Allocator allocator)
         {
         }
         /// <summary>
         /// Zeroes the three 4-byte words. An all-zero bit pattern is +0.0 for each float
         /// component.
         /// </summary>
         internal unsafe static Vector3f* ResetVector3f(Vector3f* vector)
         {
             *(int*)vector = 0;
             *(int*)((nint)vector + 4) = 0;
             *(int*)((nint)vector + 8) = 0;
             return vector;
         }
         /// <summary>
         /// Zeroes the three words at offsets 12 to 23, writes fixed ints at offsets 0 and 4, and
         /// sets the bytes at offsets 8 and 9 to 1. The bytes at offsets 10 and 11 are left
         /// unwritten.
         /// </summary>
         internal unsafe static ConfigBlock* InitConfigBlock(ConfigBlock* config)
         {
             *(int*)((nint)config + 12) = 0;
             *(int*)((nint)config + 12 + 4) = 0;
             *(int*)((nint)config + 12 + 8) = 0;
             *(int*)config = 4;
             *(int*)((nint)config + 4) = 130;
             *(sbyte*)((nint)config + 8) = 1;
             *(sbyte*)((nint)config + 8 + 1) = 1;
             return config;
         }
         /// <summary>
         /// Zeroes nine ints that together cover offsets 0 to 35. This is exactly the 36-byte
         /// stride that ElementAt and Count use for Entry. The fields are written out of address
         /// order, but the end result is the same.
         /// </summary>
         internal unsafe static Entry* ResetEntry(Entry* entry)
         {
             *(int*)entry = 0;
             *(int*)((nint)entry + 4) = 0;
             *(int*)((nint)entry + 16) = 0;
             *(int*)((nint)entry + 20) = 0;
             *(int*)((nint)entry + 24) = 0;
             *(int*)((nint)entry + 28) = 0;
             *(int*)((nint)entry + 12) = 0;
             *(int*)((nint)entry + 32) = 0;
             *(int*)((nint)entry + 8) = 0;
             return entry;
         }
         /// <summary>
         /// Puts a vector header into the empty state with all three words zero. MoveAssignVector
         /// and IsEmptyRange-style checks depend on this state.
         /// </summary>
         internal unsafe static VectorHeader* ResetVectorHeader(VectorHeader* header)
         {
             *(int*)header = 0;
             *(int*)((nint)header + 4) = 0;
             *(int*)((nint)header + 8) = 0;
             return header;
         }
         internal unsafe static void ReleaseVectorHeader(VectorHeader* header)
         {
             a((Vector*)header);
         }
         /// <summary>
         /// Reinterprets both headers as Vector and delegates the move, so the self-check and
         /// source zeroing of MoveAssignVector apply here too.
         /// </summary>
         internal unsafe static VectorHeader* MoveVectorHeader(VectorHeader* target, VectorHeader* source)
         {
             MoveAssignVector((Vector*)target, (Vector*)source);
             return target;
         }
         /// <summary>
         /// No bounds check is made. The address is the begin word plus index times 36, so index 2
         /// gives begin + 72. The product is computed in uint and wraps for very large indexes.
         /// </summary>
         internal static unsafe Entry* ElementAt(Vector* vector, uint index)
         {
             return (Entry*)((int)(index * 36u) + *(int*)vector);
         }
         /// <summary>
         /// Uses the word at offset 4 as the end. Example: begin 1000 and end 1108 give 108 / 36 =
         /// 3 entries. The distance is assumed to be a whole multiple of 36.
         /// </summary>
         internal static unsafe uint Count(Vector* vector)
         {
             return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) / 36);
         }
         internal static unsafe void EraseAt(Vector* vector, Entry* entry)
         {
             b(vector, entry);
         }
         internal static unsafe void Clear(Vector* vector)
         {
             a(vector);
         }
         /// <summary>
         /// Same move pattern as MoveAssignPair: a is called on target first, then the three words
         /// are transferred and the source is zeroed. A self-move is skipped entirely.
         /// </summary>
         internal static unsafe Vector* MoveAssignVector(Vector* target, Vector* source)
         {
             if ((nint)target != (nint)source)
             {
                 a(target);
                 *(int*)target = *(int*)source;
                 *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
                 *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
                 *(int*)source = 0;
                 *(int*)((nint)source + 4) = 0;
                 *(int*)((nint)source + 8) = 0;
             }
             return target;
         }
         internal unsafe static Vector* InitVector(Vector* vector)
         {
             *(int*)vector = 0;
             *(int*)((nint)vector + 4) = 0;
             *(int*)((nint)vector + 8) = 0;
             return vector;
         }
         /// <summary>
         /// Stores the list address as a 32-bit int in the wrapper's first word and returns the
         /// wrapper.
         /// </summary>
         internal unsafe static Wrapper* SetHandle(Wrapper* wrapper, BoolList* list)
         {
             *(int*)wrapper = (int)list;
             return wrapper;
         }
         /// <summary>
         /// Compares the words at offsets 0 and 4 in the same way as IsEmptyRange.
         /// </summary>
         [return: MarshalAs(UnmanagedType.U1)]
         internal unsafe static bool IsEmptyBlock(BlockVector* block)
         {
             return *(int*)block == *(int*)((nint)block + 4);
         }
         /// <summary>
         /// Move-assigns a block triple. b is called on target before it is overwritten, the words
         /// are copied, and the source is zeroed. The address check keeps a self-move from wiping
         /// the block.
         /// </summary>
         internal unsafe static BlockVector* MoveAssignBlock(BlockVector* target, BlockVector* source)
         {
             if ((nint)target != (nint)source)
             {
                 b(target);
                 *(int*)target = *(int*)source;
                 *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
                 *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
                 *(int*)source = 0;
                 *(int*)((nint)source + 4) = 0;
                 *(int*)((nint)source + 8) = 0;
             }
             return target;
         }
         /// <summary>
         /// Returns the address of the word at offset 4. GetTailRef below returns the same slot.
         /// </summary>
         internal static unsafe Entry** GetDataEndSlot(PointerTriple* triple)
         {
             return (Entry**)((nint)triple + 4);
         }
         internal static unsafe Entry** GetTailRef(PointerTriple* triple)
         {
             return (Entry**)((nint)triple + 4);
         }
         /// <summary>
         /// Returns the address of the word at offset 0. GetHeadRef returns the same slot.
         /// </summary>
         internal static unsafe Entry** GetHeadSlot(PointerTriple* triple)
         {
             return (Entry**)triple;
         }
         /// <summary>
         /// Pure reinterpretation: the triple's own address is handed back as the allocator base,
         /// so no separate allocator object exists in memory.
         /// </summary>
         internal unsafe static AllocatorBase* AsBase(PointerTriple* triple)
         {
             return (AllocatorBase*)triple;
         }
         internal unsafe static void NoOpAttach(PointerTriple* triple, AllocatorBase* allocator)
         {
         }
         /// <summary>
         /// Zeroes all three words so that head, offset-4 and offset-8 slots all compare equal to
         /// null.
         /// </summary>
         internal unsafe static PointerTriple* ResetPointerTriple(PointerTriple* triple)
         {
             *(int*)triple = 0;
             *(int*)((nint)triple + 4) = 0;
             *(int*)((nint)triple + 8) = 0;
             return triple;
         }
         internal unsafe static void NoOpConstruct(Vector* vector, Entry* first, Entry* last)
         {
         }
         /// <summary>
         /// Compares offset 8 with offset 4, not offset 0. It returns false only when those two
         /// words are equal, which includes the all-zero state.
         /// </summary>
         [return: MarshalAs(UnmanagedType.U1)]
         internal unsafe static bool HasElements(Vector* vector)
         {
             return *(int*)((nint)vector + 8) != *(int*)((nint)vector + 4);
         }
         /// <summary>
         /// Unconditional three-word transfer with the source zeroed. Like MoveRangePair it makes
         /// no call on target and has no self-check, so target and source must be distinct.
         /// </summary>
         internal unsafe static void MoveVectorRange(Vector* target, Vector* source, Allocator allocator)
         {
             *(int*)target = *(int*)source;
             *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
             *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
             *(int*)source = 0;
             *(int*)((nint)source + 4) = 0;
             *(int*)((nint)source + 8) = 0;
         }
         internal unsafe static void NoOpLink(Linkable* linkable, Link* link)
         {
         }
         /// <summary>
         /// Same unconditional transfer as MoveVectorRange, applied to a block triple. The
         /// allocator argument is not read.
         /// </summary>
         internal unsafe static void MoveBlockRange(BlockVector* target, BlockVector* source, Allocator allocator)
         {
             *(int*)target = *(int*)source;
             *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
             *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
             *(int*)source = 0;
             *(int*)((nint)source + 4) = 0;
             *(int*)((nint)source + 8) = 0;
         }
         internal unsafe static AllocatorBase* AsAllocator(AllocatorHandle* handle)
         {
             return (AllocatorBase*)handle;
         }
         /// <summary>
         /// Returns the address of the word at offset 8. GetCapacityRef below returns the same
         /// slot.
         /// </summary>
         internal unsafe static Entry** GetCapacitySlot(PointerTriple* triple)
         {
             return (Entry**)((nint)triple + 8);
         }
         internal unsafe static Entry** GetCapacityRef(PointerTriple* triple)
         {
             return (Entry**)((nint)triple + 8);
         }
         internal unsafe static Entry** GetHeadRef(PointerTriple* triple)
         {
             return (Entry**)triple;
         }
         /// <summary>
         /// Both span views are the triple's own address under another type, so changing the span
         /// changes the triple.
         /// </summary>
         internal unsafe static Span* AsSpan(PointerTriple* triple)
         {
             return (Span*)triple;
         }
         internal unsafe static Span* AsSpanAlt(PointerTriple* triple)
         {
             return (Span*)triple;
         }
         internal unsafe static void NoOpRelease(PointerTriple* triple)
         {
         }
         internal unsafe static void NoOpFill(Vector* vector, Entry* first, Entry* last)
         {
         }
         /// <summary>
         /// Unlike Count, this divides the distance from offset 0 to offset 8 by 36. The two
         /// results differ whenever the words at offsets 4 and 8 differ.
         /// </summary>
         internal static unsafe uint CountElements(Vector* vector)
         {
             return (uint)((*(int*)((nint)vector + 8) - *(int*)vector) / 36);
         }
         /// <summary>
         /// Same three-word transfer as MoveVectorRange, with the source zeroed and no self-check.
         /// </summary>
         internal unsafe static void MoveRangeVector(Vector* target, Vector* source, Allocator allocator)
         {
             *(int*)target = *(int*)source;
             *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
             *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
             *(int*)source = 0;
             *(int*)((nint)source + 4) = 0;
             *(int*)((nint)source + 8) = 0;
         }
         /// <summary>
         /// Block counterpart of MoveRangeVector, with identical word copying and zeroing.
         /// </summary>
         internal unsafe static void MoveRangeBlock(BlockVector* target, BlockVector* source, Allocator allocator)
         {
             *(int*)target = *(int*)source;
             *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
             *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
             *(int*)source = 0;
             *(int*)((nint)source + 4) = 0;
             *(int*)((nint)source + 8) = 0;
         }
         internal unsafe static Span* AsSpanRef(AllocatorHandle* handle)
         {
             return (Span*)handle;
         }
         internal unsafe static Span* AsSpanFromAllocator(AllocatorHandle* handle)
         {
             return (Span*)handle;
         }
         internal unsafe static void NoOpSwap(PointerTriple* first, PointerTriple* second)
         {
         }
         internal unsafe static void NoOpBind(Linkable* first, Linkable* second)
         {
         }
         internal unsafe static Entry* IdentityEntry(Entry* entry)
         {
             return entry;
         }
         internal unsafe static Entry* IdentityEntryAlt(Entry* entry)
         {
             return entry;
         }
         internal unsafe static Vector* IdentityVector(Vector* vector)
         {
             return vector;
         }
         internal unsafe static Vector* IdentityVectorRef(Vector* vector)
         {
             return vector;
         }
         internal unsafe static BlockVector* IdentityBlock(BlockVector* block)
         {
             return block;
         }
         internal unsafe static BlockVector* IdentityBlockRef(BlockVector* block)
         {
             return block;
         }
         internal unsafe static void NoOpAllocCopy(AllocatorBase* target, AllocatorBase* source)
         {
         }
         /// <summary>
         /// The tag argument only selects this overload. All three words are zeroed regardless of
         /// its value.
         /// </summary>
         internal unsafe static AllocatorHandle* InitAllocatorHandle(AllocatorHandle* handle, InitTag tag)
         {
             *(int*)handle = 0;
             *(int*)((nint)handle + 4) = 0;
             *(int*)((nint)handle + 8) = 0;
             return handle;
         }
         internal unsafe static void NoOpJoin(Link* first, Link* second)
         {
         }
         internal unsafe static void NoOpConstructRange(Entry* first, Entry* last, AllocatorBase* allocator)
         {
         }
         /// <summary>
         /// Zeroes the three words of a span header, giving the same empty state as
         /// ResetPointerTriple.
         /// </summary>
         internal unsafe static Span* ResetSpan(Span* span)
         {
             *(int*)span = 0;
             *(int*)((nint)span + 4) = 0;
             *(int*)((nint)span + 8) = 0;
             return span;
         }
         /// <summary>
         /// Picks a new element count by growing the current span by half, but never returns less
         /// than requested. The current span is measured from offset 0 to offset 8 at the 36-byte
         /// stride.
         /// </summary>
         internal unsafe static uint GrowCapacity(Vector* vector, uint requested)
         {
             uint capacity = (uint)((*(int*)((nint)vector + 8) - *(int*)vector) / 36);
             // Shifting right by one halves the count with truncation, so a current count of 7
             // adds 3.
             uint half = capacity >> 1;
             // 119304647 is the largest count whose byte size fits in 32 bits, since 119304647 *
             // 36 = 4294967292. If adding half would pass that cap, the requested count is
             // returned unchanged. Example: with a current count of 100,000,000, the half is
             // 50,000,000 and the limit is 69,304,647, so requested is returned.
             if (capacity > 119304647u - half)
             {
                 return requested;
             }
             uint grown = half + capacity;
             // Example: a current count of 10 grows to 15, so a request of 12 yields 15 and a
             // request of 20 yields 20.
             return grown >= requested ? grown : requested;
         }
         /// <summary>
         /// The vector pointer itself serves as the allocator base, matching AsAllocatorFromTriple.
         /// The result from ConstructWithAlloc is discarded here, while InsertRangeReturn below
         /// passes it back.
         /// </summary>
         internal unsafe static void InsertRange(Vector* vector, Entry* first, Entry* last, Entry* dest)
         {
             ConstructWithAlloc(first, last, dest, (AllocatorBase*)vector);
         }
         internal unsafe static Entry* InsertRangeReturn(Vector* vector, Entry* first, Entry* last, Entry* dest)
         {
             return ConstructWithAlloc(first, last, dest, (AllocatorBase*)vector);
         }
         /// <summary>
         /// Same cap that GrowCapacity and AllocateEntries use for 36-byte entries.
         /// </summary>
         internal static unsafe uint MaxCapacity(Vector* vector)
         {
             return 119304647u;
         }
         /// <summary>
         /// Converts an entry count to a byte size and chooses an allocation path by size. Zero
         /// entries give a null pointer without any call.
         /// </summary>
         internal unsafe static Entry* AllocateEntries(AllocatorBase* allocator, uint count)
         {
             // The multiply can wrap in uint. The next check replaces a wrapped size for counts
             // above the cap.
             uint size = count * 36u;
             // 119304648 * 36 exceeds uint.MaxValue, so any count above 119304647 saturates the
             // size to uint.MaxValue instead of wrapping to a small number.
             if (119304647u < count)
             {
                 size = uint.MaxValue;
             }
             void* memory;
             // Example: 113 entries need 4068 bytes and go to due, while 114 entries need 4104
             // bytes and go to AllocateAligned. A saturated size also takes this path.
             if (size >= 4096u)
             {
                 memory = AllocateAligned(size);
             }
             else if (size != 0u)
             {
                 memory = due(size);
             }
             else
             {
                 memory = null;
             }
             return (Entry*)memory;
         }
         internal unsafe static AllocatorBase* IdentityAllocator(AllocatorBase* allocator)
         {
             return allocator;
         }
         internal unsafe static uint MaxAllocCount(AllocatorBase* allocator)
         {
             return 119304647u;
         }
         internal unsafe static AllocatorBase* AsAllocatorFromTriple(PointerTriple* triple)
         {
             return (AllocatorBase*)triple;
         }
         /// <summary>
         /// Forwards to ConstructWithAlloc with the vector as the allocator base. The extra
         /// allocator argument is ignored.
         /// </summary>
         internal unsafe static void InsertRangeWithAlloc(Vector* vector, Entry* first, Entry* last, Entry* dest, Allocator allocator)
         {
             ConstructWithAlloc(first, last, dest, (AllocatorBase*)vector);
         }
         internal unsafe static AllocatorBase* AsAllocatorRef(AllocatorHandle* handle)
         {
             return (AllocatorBase*)handle;
         }
         internal unsafe static void NoOpMoveAlloc(AllocatorBase* target, AllocatorBase* source, Allocator allocator)
         {
         }
         internal unsafe static void NoOpMoveLink(Link* target, Link* source, Allocator allocator)
         {
         }
         internal unsafe static void NoOpConstructWithAlloc(Entry* first, Entry* last, AllocatorBase* allocator, Allocator tag)
         {
         }
         /// <summary>
         /// Builds two default-valued state values and passes them with the range, destination and
         /// allocator to the matching overload of a, returning that call's result.
         /// </summary>
         internal unsafe static Entry* ConstructWithAlloc(Entry* first, Entry* last, Entry* dest, AllocatorBase* allocator)
         {
             AllocatorStateA state = default(AllocatorStateA);
             AllocatorStateB tag = default(AllocatorStateB);
             return a(first, last, dest, allocator, tag, state);
         }
         /// <summary>
         /// Both arguments are slots that hold addresses. The stored addresses are subtracted and
         /// divided by 36, so slots holding 2000 and 2180 give 5.
         /// </summary>
         internal unsafe static int CountBetweenEntries(Entry** first, Entry** last)
         {
             return (*(int*)last - *(int*)first) / 36;
         }
         /// <summary>
         /// Same saturating size computation as AllocateEntries, returned without allocating. Any
         /// count above 119304647 reports uint.MaxValue.
         /// </summary>
         internal static uint MaxBytesForEntries(uint count)
         {
             uint size = count * 36u;
             if (119304647u < count)
             {
                 size = uint.MaxValue;
             }
             return size;
         }
         internal unsafe static AllocatorBase* IdentityAllocRef(AllocatorBase* allocator)
         {
             return allocator;
         }
         internal unsafe static Link* IdentityLink(Link* link)
         {
             return link;
         }
         internal unsafe static Entry* IdentityEntryRef(Entry* entry)
         {
             return entry;
         }
         /// <summary>
         /// Same count as CountBetweenEntries. The tag argument is never read.
         /// </summary>
         internal unsafe static int CountBetweenWithComparer(Entry** first, Entry** last, CountTag tag)
         {
             return (*(int*)last - *(int*)first) / 36;
         }
         internal unsafe static Entry* OffsetEntry(Entry* entry, int offset)
         {
             return entry;
         }
         internal unsafe static AllocatorTag* IdentityBx(AllocatorTag* tag, Entry** first, Entry** last)
         {
             return tag;
         }
         /// <summary>
         /// Writes the entry address as a 32-bit int into the slot.
         /// </summary>
         internal unsafe static void StoreEntryPointer(Entry** slot, Entry* entry)
         {
             *(int*)slot = (int)entry;
         }
         /// <summary>
         /// Copies the word at offset 4 into offset 0 and returns it as an entry pointer, so both
         /// words agree afterwards.
         /// </summary>
         internal unsafe static Entry* ReadAndAssignCursor(Cursor4* cursor)
         {
             int current = *(int*)((nint)cursor + 4);
             *(int*)cursor = current;
             return (Entry*)current;
         }
         internal unsafe static void NoOpCursor(Cursor4* cursor)
         {
         }
         /// <summary>
         /// Both position words start at begin, and the allocator address goes into offset 8.
         /// ReadAndAssignCursor then copies offset 4 back into offset 0.
         /// </summary>
         internal unsafe static Cursor4* InitCursorRange(Cursor4* cursor, Entry* begin, AllocatorBase* allocator)
         {
             *(int*)cursor = (int)begin;
             *(int*)((nint)cursor + 4) = (int)begin;
             *(int*)((nint)cursor + 8) = (int)allocator;
             return cursor;
         }
         internal unsafe static Entry* IdentityEntryFirst(Entry* entry)
         {
             return entry;
         }
         internal unsafe static Entry* IdentityEntrySecond(Entry* entry)
         {
             return entry;
         }
         /// <summary>
         /// Zeroes the two words of a Vec2, writing offset 4 before offset 0.
         /// </summary>
         internal unsafe static Vec2* ResetVec2(Vec2* vector)
         {
             *(int*)((nint)vector + 4) = 0;
             *(int*)vector = 0;
             return vector;
         }
         /// <summary>
         /// Zeroes the two leading ints, then treats offsets 8 to 19 as an embedded Element48Vector
         /// header and zeroes its three words.
         /// </summary>
         internal unsafe static Bounds2* ResetBounds(Bounds2* bounds)
         {
             *(int*)((nint)bounds + 4) = 0;
             *(int*)bounds = 0;
             // The embedded 48-byte element vector starts 8 bytes into Bounds2. ClearBoundsTail
             // addresses the same offset.
             Element48Vector* items = (Element48Vector*)((nint)bounds + 8);
             *(int*)items = 0;
             *(int*)((nint)items + 4) = 0;
             *(int*)((nint)items + 8) = 0;
             return bounds;
         }
         /// <summary>
         /// Passes only the embedded vector at offset 8 to c. The two leading ints are left
         /// untouched.
         /// </summary>
         internal unsafe static void ClearBoundsTail(Bounds2* bounds)
         {
             c((Element48Vector*)((nint)bounds + 8));
         }
         /// <summary>
         /// Zeroes the three words of a pair header. ClearPairHeader then treats the same memory as
         /// an Element20Vector.
         /// </summary>
         internal unsafe static PairHeader* InitPairHeader(PairHeader* header)
         {
             *(int*)header = 0;
             *(int*)((nint)header + 4) = 0;
             *(int*)((nint)header + 8) = 0;
             return header;
         }
         internal unsafe static void ClearPairHeader(PairHeader* header)
         {
             c((Element20Vector*)header);
         }
         /// <summary>
         /// Returns the begin word plus index times 20, with no bounds check. Index 3 gives begin +
         /// 60.
         /// </summary>
         internal unsafe static Element20* ElementAt20(Element20Vector* vector, uint index)
         {
             return (Element20*)((int)(index * 20u) + *(int*)vector);
         }
         /// <summary>
         /// The holder's first word stores an Element20Vector address. That address is read back
         /// and passed, reinterpreted as a RecordCell, together with the value and count to a.
         /// </summary>
         internal unsafe static Element20* FillHolder(Holder* holder, Element20* value, uint count)
         {
             Element20Vector* vector = (Element20Vector*)(*(int*)holder);
             return a(value, count, (RecordCell*)vector);
         }
         /// <summary>
         /// Stores the vector address in the holder's first word. FillHolder reads it back from
         /// there.
         /// </summary>
         internal unsafe static Holder* AssignHolderVector(Holder* holder, Element20Vector* vector)
         {
             *(int*)holder = (int)vector;
             return holder;
         }
         internal unsafe static void ReleaseElement20Vector(Element20Vector* vector)
         {
             c(vector);
         }
         internal unsafe static Element20Vector* ResetElement20Vector(Element20Vector* vector)
         {
             *(int*)vector = 0;
             *(int*)((nint)vector + 4) = 0;
             *(int*)((nint)vector + 8) = 0;
             return vector;
         }
         /// <summary>
         /// Dereferences the pointer slot and returns the stored address as an EffectStore pointer.
         /// </summary>
         internal unsafe static EffectStore* ReadPointer(Pointer* pointer)
         {
             return (EffectStore*)(*(int*)pointer);
         }
         internal unsafe static EffectStore* IdentityElement12(EffectStore* store)
         {
             return store;
         }
         internal unsafe static void ReleaseKoVector(ContourBuffer* buffer)
         {
             a(buffer);
         }
         /// <summary>
         /// Zeroes the three words of a contour buffer header.
         /// </summary>
         internal unsafe static ContourBuffer* ResetKoVector(ContourBuffer* buffer)
         {
             *(int*)buffer = 0;
             *(int*)((nint)buffer + 4) = 0;
             *(int*)((nint)buffer + 8) = 0;
             return buffer;
         }
         /// <summary>
         /// Returns the begin word plus index times 48, with no bounds check. Index 2 gives begin +
         /// 96.
         /// </summary>
         internal unsafe static Element48* ElementAt48(Element48Vector* vector, uint index)
         {
             return (Element48*)((int)(index * 48u) + *(int*)vector);
         }
         /// <summary>
         /// Stores the vector address in the handle's first word, as AssignHolderVector does for
         /// the 20-byte vector.
         /// </summary>
         internal unsafe static Handle6* AssignHandle6(Handle6* handle, Element48Vector* vector)
         {
             *(int*)handle = (int)vector;
             return handle;
         }
         internal unsafe static void ReleaseElement48Vector(Element48Vector* vector)
         {
             c(vector);
         }
         internal unsafe static Element48Vector* ResetElement48Vector(Element48Vector* vector)
         {
             *(int*)vector = 0;
             *(int*)((nint)vector + 4) = 0;
             *(int*)((nint)vector + 8) = 0;
             return vector;
         }
         /// <summary>
         /// Returns the begin word plus index times 8, with no bounds check.
         /// </summary>
         internal unsafe static Element8* ElementAt8(Element8Vector* vector, uint index)
         {
             return (Element8*)((int)(index * 8u) + *(int*)vector);
         }
         /// <summary>
         /// Stores the 8-byte element vector address in the handle's first word.
         /// </summary>
         internal unsafe static Handle7* AssignHandle7(Handle7* handle, Element8Vector* vector)
         {
             *(int*)handle = (int)vector;
             return handle;
         }
         internal unsafe static void ReleaseElement8Vector(Element8Vector* vector)
         {
             b(vector);
         }
         internal unsafe static Element8Vector* ResetElement8Vector(Element8Vector* vector)
         {
             *(int*)vector = 0;
             *(int*)((nint)vector + 4) = 0;
             *(int*)((nint)vector + 8) = 0;
             return vector;
         }
         /// <summary>
         /// Each 8-byte element is read as two floats. This returns the one at offset 4, and
         /// FloatAtOffset0 returns the one at offset 0.
         /// </summary>
         internal unsafe static float* FloatAtOffset4(Element8* element)
         {
             return (float*)((nint)element + 4);
         }
         internal unsafe static float* FloatAtOffset0(Element8* element)
         {
             return (float*)element;
         }
         /// <summary>
         /// The slot's first word is its head pointer for 20-byte elements. GetS3PointerSecond and
         /// GetS3PointerTail return offsets 4 and 8.
         /// </summary>
         internal unsafe static Element20** GetS3PointerHead(NullableSlot* slot)
         {
             return (Element20**)slot;
         }
         internal unsafe static NullableSlot* ResetTripleHeader(NullableSlot* slot)
         {
             *(int*)slot = 0;
             *(int*)((nint)slot + 4) = 0;
             *(int*)((nint)slot + 8) = 0;
             return slot;
         }
         /// <summary>
         /// The vector header itself is reinterpreted as the RecordCell argument of a, the same way
         /// FillHolder uses the vector address it reads.
         /// </summary>
         internal unsafe static Element20* FillElement20Vector(Element20Vector* vector, Element20* value, uint count)
         {
             return a(value, count, (RecordCell*)vector);
         }
         /// <summary>
         /// Adds 12 to the stored address in place, stepping once over the 12-byte element stride
         /// used by CopyElement12Range.
         /// </summary>
         internal unsafe static Pointer* AdvancePointer12(Pointer* pointer)
         {
             *(int*)pointer = *(int*)pointer + 12;
             return pointer;
         }
         internal unsafe static DataLink* ResetKwHeader(DataLink* link)
         {
             *(int*)link = 0;
             *(int*)((nint)link + 4) = 0;
             *(int*)((nint)link + 8) = 0;
             return link;
         }
         internal unsafe static Element48** GetS2PointerHead(PairSlot* slot)
         {
             return (Element48**)slot;
         }
         internal unsafe static PairSlot* ResetTagVectorHeader48(PairSlot* slot)
         {
             *(int*)slot = 0;
             *(int*)((nint)slot + 4) = 0;
             *(int*)((nint)slot + 8) = 0;
             return slot;
         }
         internal unsafe static Element8** GetS8PointerHead(EmptyHeader2* header)
         {
             return (Element8**)header;
         }
         internal unsafe static EmptyHeader2* ResetTagVectorHeader8(EmptyHeader2* header)
         {
             *(int*)header = 0;
             *(int*)((nint)header + 4) = 0;
             *(int*)((nint)header + 8) = 0;
             return header;
         }
         /// <summary>
         /// Returns the address of the slot's word at offset 8.
         /// </summary>
         internal unsafe static Element20** GetS3PointerTail(NullableSlot* slot)
         {
             return (Element20**)((nint)slot + 8);
         }
         internal unsafe static Element20** GetS3PointerSecond(NullableSlot* slot)
         {
             return (Element20**)((nint)slot + 4);
         }
         internal unsafe static Tag20Base* AsTag20Base(NullableSlot* slot)
         {
             return (Tag20Base*)slot;
         }
         internal unsafe static RecordCell* AsTag20(NullableSlot* slot)
         {
             return (RecordCell*)slot;
         }
         internal unsafe static void NoOpTripleHeader(NullableSlot* slot)
         {
         }
         /// <summary>
         /// Walks from first to last in 20-byte steps and calls b on each element, reinterpreted as
         /// an Element8Vector, so every 20-byte element is treated as beginning with such a header.
         /// </summary>
         internal unsafe static void DestroyElement20Range(Element20Vector* vector, Element20* first, Element20* last)
         {
             Element20* current = first;
             // An empty range (first equal to last) skips the loop. last must be reachable from
             // first by whole 20-byte steps, or the inequality test never stops the loop.
             if ((nint)first != (nint)last)
             {
                 do
                 {
                     b((Element8Vector*)current);
                     current = (Element20*)((nint)current + 20);
                 }
                 while ((nint)current != (nint)last);
             }
         }
         /// <summary>
         /// Divides the distance from offset 0 to offset 8 by 20. Example: begin 500 and offset-8
         /// word 600 give 5.
         /// </summary>
         internal static unsafe uint CountElement20(Element20Vector* vector)
         {
             return (uint)((*(int*)((nint)vector + 8) - *(int*)vector) / 20);
         }
         internal unsafe static Element48** GetS2PointerTail(PairSlot* slot)
         {
             return (Element48**)((nint)slot + 8);
         }
         internal unsafe static Element48** GetS2PointerSecond(PairSlot* slot)
         {
             return (Element48**)((nint)slot + 4);
         }
         internal unsafe static Tag48Base* AsTag48Base(PairSlot* slot)
         {
             return (Tag48Base*)slot;
         }
         internal unsafe static BlockCell* AsTag48(PairSlot* slot)
         {
             return (BlockCell*)slot;
         }
         internal unsafe static void NoOpTagVectorHeader48(PairSlot* slot)
         {
         }
         /// <summary>
         /// The vector header is reinterpreted as the BlockCell argument for a, which receives the
         /// whole range.
         /// </summary>
         internal unsafe static void DestroyElement48Range(Element48Vector* vector, Element48* first, Element48* last)
         {
             a(first, last, (BlockCell*)vector);
         }
         /// <summary>
         /// Divides the distance from offset 0 to offset 8 by 48.
         /// </summary>
         internal static unsafe uint CountElement48(Element48Vector* vector)
         {
             return (uint)((*(int*)((nint)vector + 8) - *(int*)vector) / 48);
         }
         internal unsafe static Element8** GetS8PointerTail(EmptyHeader2* header)
         {
             return (Element8**)((nint)header + 8);
         }
         internal unsafe static Element8** GetS8PointerSecond(EmptyHeader2* header)
         {
             return (Element8**)((nint)header + 4);
         }
         internal unsafe static TagBlock8* AsTagBlock8(EmptyHeader2* header)
         {
             return (TagBlock8*)header;
         }
         internal unsafe static FloatCell* AsTag8(EmptyHeader2* header)
         {
             return (FloatCell*)header;
         }
         internal unsafe static void NoOpTagVectorHeader8(EmptyHeader2* header)
         {
         }
         internal unsafe static void NoOpElement8Range(Element8Vector* vector, Element8* first, Element8* last)
         {
         }
         /// <summary>
         /// Shifting right by 3 divides the byte distance by 8, so a distance of 64 bytes gives 8
         /// elements.
         /// </summary>
         internal unsafe static uint CountElement8(Element8Vector* vector)
         {
             return (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 3);
         }
         internal unsafe static Tag20Base* AsTag20FromHeader(TagHeader20* header)
         {
             return (Tag20Base*)header;
         }
         internal unsafe static RecordCell* AsTag20BaseFromHeader(TagHeader20* header)
         {
             return (RecordCell*)header;
         }
         internal unsafe static Element20** GetS3PointerTailAlt(NullableSlot* slot)
         {
             return (Element20**)((nint)slot + 8);
         }
         internal unsafe static Element20** GetS3PointerHeadAlt(NullableSlot* slot)
         {
             return (Element20**)slot;
         }
         internal unsafe static Tag48Base* AsTag48BaseFromHeader(TagHeader48* header)
         {
             return (Tag48Base*)header;
         }
         internal unsafe static BlockCell* AsTag48FromHeader(TagHeader48* header)
         {
             return (BlockCell*)header;
         }
         internal unsafe static Element48** GetS2PointerTailAlt(PairSlot* slot)
         {
             return (Element48**)((nint)slot + 8);
         }
         internal unsafe static Element48** GetS2PointerHeadAlt(PairSlot* slot)
         {
             return (Element48**)slot;
         }
         internal unsafe static TagBlock8* AsTagBlock8FromHeader(HeaderInit* header)
         {
             return (TagBlock8*)header;
         }
         internal unsafe static FloatCell* AsTag8FromHeader(HeaderInit* header)
         {
             return (FloatCell*)header;
         }
         internal unsafe static Element8** GetS8PointerTailAlt(EmptyHeader2* header)
         {
             return (Element8**)((nint)header + 8);
         }
         internal unsafe static Element8** GetS8PointerHeadAlt(EmptyHeader2* header)
         {
             return (Element8**)header;
         }
         internal unsafe static Tag20Base* AsTag20BaseAlt(NullableSlot* slot)
         {
             return (Tag20Base*)slot;
         }
         internal unsafe static Tag48Base* AsTag48BaseAlt(PairSlot* slot)
         {
             return (Tag48Base*)slot;
         }
         internal unsafe static TagBlock8* AsTagBlock8Alt(EmptyHeader2* header)
         {
             return (TagBlock8*)header;
         }
         internal unsafe static Tag20Base* AsTag20BaseFromHeaderAlt(TagHeader20* header)
         {
             return (Tag20Base*)header;
         }
         internal unsafe static Tag48Base* AsTag48BaseFromHeaderAlt(TagHeader48* header)
         {
             return (Tag48Base*)header;
         }
         internal unsafe static TagBlock8* AsTagBlock8FromHeaderAlt(HeaderInit* header)
         {
             return (TagBlock8*)header;
         }
         /// <summary>
         /// Walks the source range in 12-byte steps and calls a(target, source) for each pair. It
         /// returns the address just past the last written element, so three elements copied to
         /// dest return dest + 36.
         /// </summary>
         internal unsafe static EffectStore* CopyElement12Range(EffectStore* first, EffectStore* last, EffectStore* dest)
         {
             EffectStore* source;
             EffectStore* target = dest;
             source = first;
             // With an empty range no call is made and dest is returned unchanged.
             if ((nint)first != (nint)last)
             {
                 do
                 {
                     a(target, source);
                     target = (EffectStore*)((nint)target + 12);
                     source = (EffectStore*)((nint)source + 12);
                 }
                 while ((nint)source != (nint)last);
             }
             return target;
         }
         /// <summary>
         /// The tag only selects this overload. All three header words are zeroed.
         /// </summary>
         internal unsafe static TagHeader20* InitTagHeader20(TagHeader20* header, InitTag tag)
         {
             *(int*)header = 0;
             *(int*)((nint)header + 4) = 0;
             *(int*)((nint)header + 8) = 0;
             return header;
         }
         internal unsafe static K6Header* InitK6Header(K6Header* header, InitTag tag)
         {
             *(int*)header = 0;
             *(int*)((nint)header + 4) = 0;
             *(int*)((nint)header + 8) = 0;
             return header;
         }
         internal unsafe static TagHeader48* InitTagHeader48(TagHeader48* header, InitTag tag)
         {
             *(int*)header = 0;
             *(int*)((nint)header + 4) = 0;
             *(int*)((nint)header + 8) = 0;
             return header;
         }
         internal unsafe static HeaderInit* InitTagHeader8(HeaderInit* header, InitTag tag)
         {
             *(int*)header = 0;
             *(int*)((nint)header + 4) = 0;
             *(int*)((nint)header + 8) = 0;
             return header;
         }
         /// <summary>
         /// Same 20-byte walk as DestroyElement20Range, calling b on each element. The allocator
         /// argument is not read.
         /// </summary>
         internal unsafe static void DestroyElement20Span(Element20* first, Element20* last, RecordCell* allocator)
         {
             Element20* current = first;
             if ((nint)first != (nint)last)
             {
                 do
                 {
                     b((Element8Vector*)current);
                     current = (Element20*)((nint)current + 20);
                 }
                 while ((nint)current != (nint)last);
             }
         }
         internal unsafe static void NoOpElement8Span(Element8* first, Element8* last, FloatCell* allocator)
         {
         }
         /// <summary>
         /// Zeroes the three words of a 20-byte tag base.
         /// </summary>
         internal unsafe static Tag20Base* ResetTag20Base(Tag20Base* tag)
         {
             *(int*)tag = 0;
             *(int*)((nint)tag + 4) = 0;
             *(int*)((nint)tag + 8) = 0;
             return tag;
         }
         internal unsafe static void NoOpElement20Range(Element20Vector* vector, Element20* first, Element20* last)
         {
         }
         /// <summary>
         /// Grows the span from offset 0 to offset 8, measured in 20-byte elements, by half and
         /// never returns less than requested.
         /// </summary>
         internal unsafe static uint GrowElement20Vector(Element20Vector* vector, uint requested)
         {
             uint capacity = (uint)((*(int*)((nint)vector + 8) - *(int*)vector) / 20);
             uint half = capacity >> 1;
             // 214748364 * 20 = 4294967280 still fits in uint. If growing by half would pass that
             // cap, requested is returned unchanged.
             if (capacity > 214748364u - half)
             {
                 return requested;
             }
             uint grown = half + capacity;
             return grown >= requested ? grown : requested;
         }
         internal unsafe static void InsertElement20Range(Element20Vector* vector, Element20* first, Element20* last, Element20* dest)
         {
             a(first, last, dest, (RecordCell*)vector);
         }
         internal static unsafe uint MaxElement20Count(Element20Vector* vector)
         {
             return 214748364u;
         }
         /// <summary>
         /// Unlike GrowElement20Vector, this measures from offset 0 to offset 4.
         /// </summary>
         internal unsafe static uint CapacityElement20Vector(Element20Vector* vector)
         {
             return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) / 20);
         }
         /// <summary>
         /// Same size rules as AllocateEntries at a 20-byte stride. Sizes of 4096 bytes or more go
         /// to AllocateAligned, smaller nonzero sizes go to due, and zero gives null.
         /// </summary>
         internal unsafe static Element20* AllocateTag20(RecordCell* allocator, uint count)
         {
             uint size = count * 20u;
             // Counts above 214748364 would wrap when multiplied by 20, so the size saturates to
             // uint.MaxValue and takes the AllocateAligned path.
             if (214748364u < count)
             {
                 size = uint.MaxValue;
             }
             void* memory;
             if (size >= 4096u)
             {
                 memory = AllocateAligned(size);
             }
             else if (size != 0u)
             {
                 memory = due(size);
             }
             else
             {
                 memory = null;
             }
             return (Element20*)memory;
         }
         internal unsafe static RecordCell* IdentityTag20(RecordCell* allocator)
         {
             return allocator;
         }
         /// <summary>
         /// Zeroes the three words of the handle block.
         /// </summary>
         internal unsafe static HandleBlock* ResetK8Header(HandleBlock* block)
         {
             *(int*)block = 0;
             *(int*)((nint)block + 4) = 0;
             *(int*)((nint)block + 8) = 0;
             return block;
         }
         internal unsafe static Builder* IdentityKxTag(Builder* builder)
         {
             return builder;
         }
         /// <summary>
         /// Zeroes the three words of a 48-byte tag base.
         /// </summary>
         internal unsafe static Tag48Base* ResetTag48Base(Tag48Base* tag)
         {
             *(int*)tag = 0;
             *(int*)((nint)tag + 4) = 0;
             *(int*)((nint)tag + 8) = 0;
             return tag;
         }
         internal unsafe static void NoOpElement48Range(Element48Vector* vector, Element48* first, Element48* last)
         {
         }
         /// <summary>
         /// Grows the span from offset 0 to offset 8, measured in 48-byte elements, by half.
         /// 89478485 is the cap because 89478485 * 48 = 4294967280 fits in uint.
         /// </summary>
         internal unsafe static uint GrowElement48Vector(Element48Vector* vector, uint requested)
         {
             uint capacity = (uint)((*(int*)((nint)vector + 8) - *(int*)vector) / 48);
             uint half = capacity >> 1;
             if (capacity > 89478485u - half)
             {
                 return requested;
             }
             uint grown = half + capacity;
             return grown >= requested ? grown : requested;
         }
         internal unsafe static void InsertElement48Range(Element48Vector* vector, Element48* first, Element48* last, Element48* dest)
         {
             a(first, last, dest, (BlockCell*)vector);
         }
         internal static unsafe uint MaxElement48Count(Element48Vector* vector)
         {
             return 89478485u;
         }
         /// <summary>
         /// Measures from offset 0 to offset 4 at the 48-byte stride.
         /// </summary>
         internal unsafe static uint CapacityElement48Vector(Element48Vector* vector)
         {
             return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) / 48);
         }
         /// <summary>
         /// Same allocation routing as AllocateTag20 at a 48-byte stride. Example: 85 elements need
         /// 4080 bytes and go to due, while 86 need 4128 and go to AllocateAligned.
         /// </summary>
         internal unsafe static Element48* AllocateTag48(BlockCell* allocator, uint count)
         {
             uint size = count * 48u;
             if (89478485u < count)
             {
                 size = uint.MaxValue;
             }
             void* memory;
             if (size >= 4096u)
             {
                 memory = AllocateAligned(size);
             }
             else if (size != 0u)
             {
                 memory = due(size);
             }
             else
             {
                 memory = null;
             }
             return (Element48*)memory;
         }
         internal unsafe static BlockCell* IdentityTag48(BlockCell* allocator)
         {
             return allocator;
         }
         /// <summary>
         /// Zeroes the three words of an 8-byte tag block.
         /// </summary>
         internal unsafe static TagBlock8* ResetTagBlock8(TagBlock8* block)
         {
             *(int*)block = 0;
             *(int*)((nint)block + 4) = 0;
             *(int*)((nint)block + 8) = 0;
             return block;
         }
         internal unsafe static void NoOpElement8RangeAlt(Element8Vector* vector, Element8* first, Element8* last)
         {
         }
         /// <summary>
         /// Grows the span from offset 0 to offset 8, measured in 8-byte elements, by half. The cap
         /// 536870911 is the largest count whose byte size (count &lt;&lt; 3) fits in uint.
         /// </summary>
         internal unsafe static uint GrowElement8Vector(Element8Vector* vector, uint requested)
         {
             uint capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 3);
             uint half = capacity >> 1;
             if (capacity > 536870911u - half)
             {
                 return requested;
             }
             uint grown = half + capacity;
             return grown >= requested ? grown : requested;
         }
         internal unsafe static void InsertElement8Range(Element8Vector* vector, Element8* first, Element8* last, Element8* dest)
         {
             a(first, last, dest, (FloatCell*)vector);
         }
         internal static unsafe uint MaxElement8Count(Element8Vector* vector)
         {
             return 536870911u;
         }
         /// <summary>
         /// Measures from offset 0 to offset 4, shifting by 3 to divide by 8.
         /// </summary>
         internal static unsafe uint CapacityElement8Vector(Element8Vector* vector)
         {
             return (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 3);
         }
         /// <summary>
         /// Allocates count 8-byte elements with the same routing as the other allocators. 511
         /// elements need 4088 bytes and go to due, while 512 need 4096 and go to AllocateAligned.
         /// </summary>
         internal unsafe static Element8* AllocateTag8(FloatCell* allocator, uint count)
         {
             // Shifting left by 3 multiplies by 8. At 536870912 elements the shift wraps to 0,
             // which the next check replaces with uint.MaxValue.
             uint size = count << 3;
             if (536870911u < count)
             {
                 size = uint.MaxValue;
             }
             void* memory;
             if (size >= 4096u)
             {
                 memory = AllocateAligned(size);
             }
             else if (size != 0u)
             {
                 memory = due(size);
             }
             else
             {
                 memory = null;
             }
             return (Element8*)memory;
         }
         internal unsafe static FloatCell* IdentityTag8(FloatCell* allocator)
         {
             return allocator;
         }
         /// <summary>
         /// Same cap as MaxElement20Count, read through the allocator view instead of the vector.
         /// </summary>
         internal unsafe static uint MaxTag20Count(RecordCell* allocator)
         {
             return 214748364u;
         }
         internal unsafe static Element20** GetS3PointerHeadSecond(NullableSlot* slot)
         {
             return (Element20**)((nint)slot + 4);
         }
         internal unsafe static RecordCell* AsTag20Alt(NullableSlot* slot)
         {
             return (RecordCell*)slot;
         }
         internal unsafe static void InsertElement20RangeWithAlloc(Element20Vector* vector, Element20* first, Element20* last, Element20* dest, Allocator allocator)
         {
             a(first, last, dest, (RecordCell*)vector);
         }
         /// <summary>
         /// Same cap as MaxElement48Count, read through the allocator view.
         /// </summary>
         internal static unsafe uint MaxTag48Count(BlockCell* allocator)
         {
             return 89478485u;
         }
         internal unsafe static Element48** GetS2PointerSecondAlt(PairSlot* slot)
         {
             return (Element48**)((nint)slot + 4);
         }
         internal unsafe static BlockCell* AsTag48Alt(PairSlot* slot)
         {
             return (BlockCell*)slot;
         }
         internal unsafe static void InsertElement48RangeWithAlloc(Element48Vector* vector, Element48* first, Element48* last, Element48* dest, Allocator allocator)
         {
             a(first, last, dest, (BlockCell*)vector);
         }
         /// <summary>
         /// Same cap as MaxElement8Count, read through the allocator view.
         /// </summary>
         internal static unsafe uint MaxTag8Count(FloatCell* allocator)
         {
             return 536870911u;
         }
         internal unsafe static Element8** GetS8PointerSecondAlt(EmptyHeader2* header)
         {
             return (Element8**)((nint)header + 4);
         }
         internal unsafe static FloatCell* AsTag8Alt(EmptyHeader2* header)
         {
             return (FloatCell*)header;
         }
         internal unsafe static void InsertElement8RangeWithAlloc(Element8Vector* vector, Element8* first, Element8* last, Element8* dest, Allocator allocator)
         {
             a(first, last, dest, (FloatCell*)vector);
         }
         internal unsafe static RecordCell* AsTag20FromHeaderAlt(TagHeader20* header)
         {
             return (RecordCell*)header;
         }
         internal unsafe static BlockCell* AsTag48FromHeaderAlt(TagHeader48* header)
         {
             return (BlockCell*)header;
         }
         internal unsafe static FloatCell* AsTag8FromHeaderAlt(HeaderInit* header)
         {
             return (FloatCell*)header;
         }
         /// <summary>
         /// Same 12-byte element walk as CopyElement12Range, but dest and first are advanced in
         /// place instead of through locals. The state argument is not read.
         /// </summary>
         internal unsafe static EffectStore* CopyElement12RangeWithAlloc(EffectStore* first, EffectStore* last, EffectStore* dest, AllocatorStateB state)
         {
             if ((nint)first != (nint)last)
             {
                 do
                 {
                     a(dest, first);
                     dest = (EffectStore*)((nint)dest + 12);
                     first = (EffectStore*)((nint)first + 12);
                 }
                 while ((nint)first != (nint)last);
             }
             // Points just past the last element written, or equals the original dest when the
             // range was empty.
             return dest;
         }
}
