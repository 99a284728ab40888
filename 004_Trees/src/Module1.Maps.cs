/*
 * Low-level helpers that read and write caller-owned memory at fixed byte offsets for several
 * node-based containers (trees keyed by short or by pointer value, 20/24/28/32-byte nodes, hash
 * bucket vectors, pointer stacks), plus byte copying, short-string buffers and float vector
 * fields. No state is kept between calls: every method works only through the pointers it is
 * given, and the offsets assume 4-byte pointers. Size helpers come in matching sets: each
 * InsertNode size, ScaleCapacity multiplier and MaxCapacity limit describe the same element size.
 * Tree searches walk nodes through child links at offsets 0 and 8, stopping at a node whose byte
 * at offset 13 is nonzero. Copy cursors must be set up by InitializeCursor before PushElement
 * writes through them.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using DrasaBex.Aquarius;
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Library.Logging;
using DrasaBex.Aquarius.Settings;
using System.Xml.XPath;
using System.Xml.Xsl;


using System.IO.Compression;

internal unsafe partial class Module1
{
    /// <summary>
    /// Builds the range in result by calling ListInsert with a false flag and a default
    /// StorageFlag, then returns result so the call can be chained.
    /// </summary>
    internal static ListRange* InitializeRange(ListHeader* header, ListRange* result, ListNodes* key)
    {
        // A zeroed StorageFlag is passed, so ListInsert always sees the default flag from this
        // path.
        StorageFlag flag = default(StorageFlag);
        ListInsert(header, result, false, key, flag);
        return result;
    }

    /// <summary>
    /// Identity helper that returns its argument with no offset or check; each other ReturnPointer
    /// overload in this class does the same for its own pointer type unless it reads through the
    /// pointer.
    /// </summary>
    internal static SpanLength* ReturnPointer(SpanLength* value)
    {
        return value;
    }

    internal static MapNodeRef* ReturnPointer(MapNodeRef* value)
    {
        return value;
    }

    internal static HashSlotPtr* ReturnPointer(HashSlotPtr* value)
    {
        return value;
    }

    internal static HashSlotPtr* ReturnPointer2(HashSlotPtr* value)
    {
        return value;
    }

    internal static MultiNodeRef* ReturnPointer(MultiNodeRef* value)
    {
        return value;
    }

    internal static AqTreeNode* ReturnPointer5(AqTreeNode* value)
    {
        return value;
    }

    internal static AqTreeNode* ReturnPointer4(AqTreeNode* value)
    {
        return value;
    }

    /// <summary>
    /// The allocator is ignored; ConstructNodeCopy builds a copy of source in target. MoveElement2
    /// and MoveElement3 have the same body.
    /// </summary>
    internal static void MoveElement(BlockAllocator* allocator, AqTreeNode* target, AqTreeNode* source)
    {
        ConstructNodeCopy(target, source);
    }

    internal static AqTreeNode* ReturnPointer(AqTreeNode* value)
    {
        return value;
    }

    internal static void MoveElement2(BlockAllocator* allocator, AqTreeNode* target, AqTreeNode* source)
    {
        ConstructNodeCopy(target, source);
    }

    internal static sbyte* ReturnPointer(sbyte* value)
    {
        return value;
    }

    /// <summary>
    /// Copies exactly one byte; the block argument is not used.
    /// </summary>
    internal static void CopyByte(BlockNine* block, sbyte* target, sbyte* source)
    {
        *target = *source;
    }

    /// <summary>
    /// Zeroes three 4-byte fields, 12 bytes in all, so the header's pointers read as null; the
    /// block argument is not used.
    /// </summary>
    internal static BlockHeader* ClearHeader(BlockHeader* header, BlockNine* block)
    {
        *(int*)header = 0;
        *(int*)((byte*)header + 4) = 0;
        *(int*)((byte*)header + 8) = 0;
        return header;
    }

    internal static ListNodes* ReturnPointer3(ListNodes* value)
    {
        return value;
    }

    internal static TableSlots* ReturnPointer4(TableSlots* value)
    {
        return value;
    }

    internal static MapNodes* ReturnPointer3(MapNodes* value)
    {
        return value;
    }

    internal static PairValue* ReturnPointer3(PairValue* value)
    {
        return value;
    }

    /// <summary>
    /// Does nothing with either argument; every NoOpInsert overload in this class is an empty body.
    /// </summary>
    internal static void NoOpInsert(SetAllocator* allocator, PairValue* value)
    {
    }

    /// <summary>
    /// Passes the node with a size of 20 bytes, the same element size that ScaleCapacity3 and
    /// MaxCapacity(SetAllocator) use.
    /// </summary>
    internal static void InsertNode(SetAllocator* allocator, SetNodePtr* node)
    {
        CommitMemory((void*)node, 20u);
    }

    internal static void NoOpInsert(MapAllocatorBase* allocator, MapNodes* value)
    {
    }

    /// <summary>
    /// Map nodes are 24 bytes, matching ScaleCapacity2 and MaxCapacity(MapAllocatorBase).
    /// </summary>
    internal static void InsertNode(MapAllocatorBase* allocator, MapNodePtr* node)
    {
        CommitMemory((void*)node, 24u);
    }

    /// <summary>
    /// Returns the first node whose short key is not less than key, or the head node if there is
    /// none. With keys 3, 5, 8 and 5 at the root: key 5 records 5 and moves left to 3, which is
    /// smaller, so the walk goes right, hits the sentinel and returns 5. Key 6 returns 8, and key 9
    /// returns the head.
    /// </summary>
    internal static MapNodePtr* FindLowerBound(MapHeader* header, short* key)
    {
        // The header's first field is the head node; starting result there makes a failed search
        // return the head.
        MapNodePtr* result = *(MapNodePtr**)header;
        // The root is read from the head node's field at offset 4.
        MapNodePtr* node = *(MapNodePtr**)((byte*)result + 4);
        // A nonzero byte at offset 13 marks a sentinel, so an empty tree skips the loop and
        // returns the head.
        if (*((sbyte*)node + 13) == 0)
        {
            short keyValue = *key;
            do
            {
                // The key sits at offset 16. A smaller key sends the walk to the right child at
                // offset 8; otherwise the node becomes the candidate and the walk goes to the left
                // child at offset 0.
                if (*(short*)((byte*)node + 16) < keyValue)
                {
                    node = *(MapNodePtr**)((byte*)node + 8);
                }
                else
                {
                    result = node;
                    node = *(MapNodePtr**)node;
                }
            } while (*((sbyte*)node + 13) == 0);
        }
        return result;
    }

    internal static void NoOpInsert(MultiAllocator* allocator, ListNodes* value)
    {
    }

    /// <summary>
    /// Multi nodes are 24 bytes, matching MaxCapacity(MultiAllocator).
    /// </summary>
    internal static void InsertNode(MultiAllocator* allocator, MultiNodePtr* node)
    {
        CommitMemory((void*)node, 24u);
    }

    /// <summary>
    /// Performs the same walk as FindLowerBound on the node key at offset 16 read as uint, so it
    /// returns the first node whose key is not less than key, or the head when every key is
    /// smaller.
    /// </summary>
    internal static MultiNodePtr* FindUpperBound(ListHeader* header, AqTreeNode** key)
    {
        MultiNodePtr* result = *(MultiNodePtr**)header;
        MultiNodePtr* node = *(MultiNodePtr**)((byte*)result + 4);
        if (*((sbyte*)node + 13) == 0)
        {
            // The key slot's pointer value is compared as an unsigned number, so nodes are ordered
            // by address value.
            uint keyValue = *(uint*)key;
            do
            {
                if (*(uint*)((byte*)node + 16) < keyValue)
                {
                    node = *(MultiNodePtr**)((byte*)node + 8);
                }
                else
                {
                    result = node;
                    node = *(MultiNodePtr**)node;
                }
            } while (*((sbyte*)node + 13) == 0);
        }
        return result;
    }

    /// <summary>
    /// Zeroes two 4-byte fields; the tag and allocator arguments are not used. The other
    /// InitializeIterator overloads do the same.
    /// </summary>
    internal static BucketRef* InitializeIterator(BucketRef* iterator, CopyTag tag, MapAllocator* allocator, AllocatorTag2* allocatorTag)
    {
        *(int*)iterator = 0;
        *(int*)((byte*)iterator + 4) = 0;
        return iterator;
    }

    internal static SetCursor* ReturnPointer(SetCursor* value)
    {
        return value;
    }

    internal static SetRootHeader* InitializeIterator(SetRootHeader* iterator, CopyTag tag, MapAllocator* allocator, AllocatorTag2* allocatorTag)
    {
        *(int*)iterator = 0;
        *(int*)((byte*)iterator + 4) = 0;
        return iterator;
    }

    /// <summary>
    /// Reinterprets the storage as the short key without reading it.
    /// </summary>
    internal static short* CastToShortPointer(MapNodes* value)
    {
        return (short*)value;
    }

    internal static MultiHeader* InitializeIterator(MultiHeader* iterator, CopyTag tag, MultiNodeAlloc* allocator, AllocatorTag2* allocatorTag)
    {
        *(int*)iterator = 0;
        *(int*)((byte*)iterator + 4) = 0;
        return iterator;
    }

    internal static AqTreeNode** CastToElementPointer(ListNodes* value)
    {
        return (AqTreeNode**)value;
    }

    /// <summary>
    /// Turns an element count into a byte size for 28-byte elements. For example, 10 gives 280. The
    /// limit 153391689 is uint.MaxValue divided by 28, rounded down.
    /// </summary>
    internal static uint ScaleCapacity4(uint count)
    {
        uint bytes = count * 28u;
        // Any larger count would wrap the 32-bit product to a small value, so the size saturates
        // at uint.MaxValue instead.
        if (count > 153391689u)
        {
            bytes = uint.MaxValue;
        }
        return bytes;
    }

    internal static void InsertNode(HashBucketVector* buckets, HashSlotRef* node)
    {
        CommitMemory((void*)node, 32u);
    }

    internal static HashBuckets* ClearHeader(HashBuckets* buckets, AllocatorTag2 tag)
    {
        *(int*)buckets = 0;
        *(int*)((byte*)buckets + 4) = 0;
        return buckets;
    }

    /// <summary>
    /// The two slots hold pointers into one array of 28-byte elements. The byte gap divided by 28
    /// is the element count, so 84 bytes apart gives 3.
    /// </summary>
    internal static int CountElements(AqTreeNode** first, AqTreeNode** last)
    {
        return (int)((byte*)*last - (byte*)*first) / 28;
    }

    internal static SetNodePtr** ReturnPointer2(SetNodePtr** value)
    {
        return value;
    }

    /// <summary>
    /// Copies a single node pointer; the allocator is not used. The AssignNodePointer overloads
    /// below do the same.
    /// </summary>
    internal static void AssignNodePointer(SetAllocator* allocator, SetNodePtr** target, SetNodePtr** source)
    {
        *target = *source;
    }

    internal static MapNodePtr** ReturnPointer2(MapNodePtr** value)
    {
        return value;
    }

    internal static void AssignNodePointer(MapAllocatorBase* allocator, MapNodePtr** target, MapNodePtr** source)
    {
        *target = *source;
    }

    internal static TableSlots* ReturnPointer2(TableSlots* value)
    {
        return value;
    }

    internal static MultiNodePtr** ReturnPointer2(MultiNodePtr** value)
    {
        return value;
    }

    internal static void AssignNodePointer(MultiAllocator* allocator, MultiNodePtr** target, MultiNodePtr** source)
    {
        *target = *source;
    }

    /// <summary>
    /// Byte size for 20-byte set nodes; 214748364 is uint.MaxValue / 20 rounded down. Past it the
    /// result saturates, so 214748365 gives uint.MaxValue rather than a wrapped product.
    /// </summary>
    internal static uint ScaleCapacity3(uint count)
    {
        uint bytes = count * 20u;
        if (count > 214748364u)
        {
            bytes = uint.MaxValue;
        }
        return bytes;
    }

    /// <summary>
    /// Byte size for 24-byte nodes; 178956970 is uint.MaxValue / 24 rounded down, matching the
    /// MaxCapacity overloads that return it.
    /// </summary>
    internal static uint ScaleCapacity2(uint count)
    {
        uint bytes = count * 24u;
        if (count > 178956970u)
        {
            bytes = uint.MaxValue;
        }
        return bytes;
    }

    internal static HashSlotRef** ReturnPointer2(HashSlotRef** value)
    {
        return value;
    }

    internal static void AssignNodePointer(HashBucketVector* buckets, HashSlotRef** target, HashSlotRef** source)
    {
        *target = *source;
    }

    /// <summary>
    /// Byte size for 32-byte hash slots; 134217727 is uint.MaxValue / 32 rounded down. For example,
    /// 4 slots need 128 bytes.
    /// </summary>
    internal static uint ScaleCapacity(uint count)
    {
        uint bytes = count * 32u;
        if (count > 134217727u)
        {
            bytes = uint.MaxValue;
        }
        return bytes;
    }

    internal static MapNodeRef* CastToNodePointer2(MapRootHeader* header)
    {
        return (MapNodeRef*)header;
    }

    /// <summary>
    /// Signed short comparison used to order map keys, so -1 sorts before 1; the header is not
    /// read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLessThan(MapHeader* header, short* left, short* right)
    {
        return *left < *right;
    }

    internal static HashSlotPtr* ClearHeader(HashSlotPtr* slot)
    {
        *(int*)slot = 0;
        *(int*)((byte*)slot + 4) = 0;
        return slot;
    }

    internal static HashBucketVector* ReturnPointer(HashBucketVector* value)
    {
        return value;
    }

    /// <summary>
    /// Compares the two slots' stored pointers as unsigned 32-bit values, the same ordering that
    /// FindUpperBound uses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLessThanUnsigned(ListHeader* header, AqTreeNode** left, AqTreeNode** right)
    {
        return *(uint*)left < *(uint*)right;
    }

    /// <summary>
    /// Stores the header's base pointer plus offset into the handle and returns the handle.
    /// </summary>
    internal static StringHandle* OffsetPointer(BlockHeader* header, StringHandle* handle, uint offset)
    {
        *(sbyte**)handle = *(sbyte**)header + (int)offset;
        return handle;
    }

    /// <summary>
    /// Stores the pointer as given, with no offset.
    /// </summary>
    internal static StringHandle* StorePointer(BlockHeader* header, StringHandle* handle, sbyte* pointer)
    {
        *(sbyte**)handle = pointer;
        return handle;
    }

    /// <summary>
    /// Computes a new capacity for a list of 28-byte elements by growing the current size by half,
    /// but never returning less than requested.
    /// </summary>
    internal static uint GrowCapacity(AqTreeList* list, uint requested)
    {
        // The current size is the byte span between the first field and the field at offset 8,
        // divided by the 28-byte element size.
        uint capacity = (uint)((int)(*(byte**)((byte*)list + 8) - *(byte**)list) / 28);
        uint half = capacity >> 1;
        // If size plus half would pass the 153391689-element limit, growth is skipped and
        // requested is returned unchanged.
        if (capacity > 153391689u - half)
        {
            return requested;
        }
        uint grown = half + capacity;
        // For example, size 10 gives half 5 and grown 15: a request for 12 returns 15, and a
        // request for 20 returns 20.
        return grown >= requested ? grown : requested;
    }

    /// <summary>
    /// Hands the range and destination to UninitializedCopy, with the list itself passed as the
    /// allocator.
    /// </summary>
    internal static AqTreeNode* MoveRange(AqTreeList* list, AqTreeNode* first, AqTreeNode* last, AqTreeNode* target)
    {
        return UninitializedCopy(first, last, target, (BlockAllocator*)list);
    }

    internal static SetRootRef* CastToHeaderPointer(SetRootHeader* header)
    {
        return (SetRootRef*)header;
    }

    internal static MapNodeRef* CastToNodePointer(SetRootRef* header)
    {
        return (MapNodeRef*)header;
    }

    internal static MapAllocator* CastToNodeBase(MapRootHeader* header)
    {
        return (MapAllocator*)header;
    }

    /// <summary>
    /// Returns the same 32-byte element limit that ScaleCapacity guards against; the header is not
    /// read.
    /// </summary>
    internal static uint MaxCapacity(TableHeader2* header)
    {
        return 134217727u;
    }

    internal static MultiNodeAlloc* CastToNodePointer2(MultiRootHeader* header)
    {
        return (MultiNodeAlloc*)header;
    }

    internal static MapAllocator* CastToNodeBase(SetRootHeader* header)
    {
        return (MapAllocator*)header;
    }

    internal static uint MaxCapacity(HashBucketVector* buckets)
    {
        return 134217727u;
    }

    internal static HashBucketVector* CastToNodePointer(HashTableHeader* header)
    {
        return (HashBucketVector*)header;
    }

    internal static MultiNodeAlloc* CastToNodePointer(MultiHeader* header)
    {
        return (MultiNodeAlloc*)header;
    }

    internal static HashBucketVector* CastToNodePointer(HashBuckets* buckets)
    {
        return (HashBucketVector*)buckets;
    }

    /// <summary>
    /// Copies the node in two steps: first the table header 20 bytes into each node, then the node
    /// block.
    /// </summary>
    internal static AqTreeNode* SwapRange(AqTreeNode* target, AqTreeNode* source)
    {
        // Null nodes produce null table pointers, so the table address is derived only from a
        // non-null node.
        TableHeader2* sourceTable = source != null ? (TableHeader2*)((byte*)source + 20) : null;
        TableHeader2* targetTable = target != null ? (TableHeader2*)((byte*)target + 20) : null;
        CopyTableHeader(targetTable, sourceTable);
        CopyNodeBlock((NodeBlock*)target, source);
        return target;
    }

    internal static short* ReturnPointer2(short* value)
    {
        return value;
    }

    internal static AqTreeNode** ReturnPointer3(AqTreeNode** value)
    {
        return value;
    }

    internal static MapNodes* ReturnPointer2(MapNodes* value)
    {
        return value;
    }

    internal static short* ReturnPointer(short* value)
    {
        return value;
    }

    internal static AqTreeNode** ReturnPointer(AqTreeNode** value)
    {
        return value;
    }

    internal static PairValue* ReturnPointer2(PairValue* value)
    {
        return value;
    }

    internal static AqTreeNode** ReturnPointer2(AqTreeNode** value)
    {
        return value;
    }

    internal static ListNodes* ReturnPointer2(ListNodes* value)
    {
        return value;
    }

    internal static TableSlots* ReturnPointer(TableSlots* value)
    {
        return value;
    }

    /// <summary>
    /// Moves last - first bytes so that the copy ends at targetEnd and starts at targetEnd - count.
    /// It returns MoveMemory's result.
    /// </summary>
    internal static sbyte* RotateBytes(sbyte* first, sbyte* last, sbyte* targetEnd)
    {
        uint count = (uint)(int)(last - first);
        return (sbyte*)MoveMemory((void*)(targetEnd - (int)count), (void*)first, count);
    }

    /// <summary>
    /// Zeroes 12 bytes in three 4-byte fields; the tag and block arguments are not used.
    /// </summary>
    internal static BlockHandle* ClearHeader(BlockHandle* handle, CopyTag tag, BlockNine* block)
    {
        *(int*)handle = 0;
        *(int*)((byte*)handle + 4) = 0;
        *(int*)((byte*)handle + 8) = 0;
        return handle;
    }

    internal static void NoOpInsert(SetAllocator* allocator, SetNodePtr** node)
    {
    }

    internal static void NoOpInsert(MapAllocatorBase* allocator, MapNodePtr** node)
    {
    }

    internal static void NoOpInsert(MultiAllocator* allocator, MultiNodePtr** node)
    {
    }

    internal static MapAllocator* ReturnPointer(MapAllocator* value)
    {
        return value;
    }

    /// <summary>
    /// Zeroes the cursor's first 8 bytes; the tag is not used.
    /// </summary>
    internal static BucketCursor* ClearHeader(BucketCursor* cursor, AllocatorTag2 tag)
    {
        *(int*)cursor = 0;
        *(int*)((byte*)cursor + 4) = 0;
        return cursor;
    }

    internal static SetRootRef* ClearHeader(SetRootRef* root, AllocatorTag2 tag)
    {
        *(int*)root = 0;
        *(int*)((byte*)root + 4) = 0;
        return root;
    }

    internal static MultiNodeAlloc* ReturnPointer(MultiNodeAlloc* value)
    {
        return value;
    }

    internal static MultiCursor* ClearHeader(MultiCursor* cursor, AllocatorTag2 tag)
    {
        *(int*)cursor = 0;
        *(int*)((byte*)cursor + 4) = 0;
        return cursor;
    }

    internal static void NoOpInsert(HashBucketVector* buckets, HashSlotRef** node)
    {
    }

    internal static AqTreeNode* ReturnPointer2(AqTreeNode* value)
    {
        return value;
    }

    /// <summary>
    /// Same count as the two-argument overload; the comparer is not used.
    /// </summary>
    internal static int CountElements(AqTreeNode** first, AqTreeNode** last, Comparer comparer)
    {
        return (int)((byte*)*last - (byte*)*first) / 28;
    }

    /// <summary>
    /// The offset is ignored, so this returns value itself.
    /// </summary>
    internal static AqTreeNode* ReturnPointer(AqTreeNode* value, int offset)
    {
        return value;
    }

    internal static void StorePointer(AqTreeNode** slot, AqTreeNode* value)
    {
        *slot = value;
    }

    internal static SetNodePtr** ReturnPointer(SetNodePtr** value)
    {
        return value;
    }

    internal static MapNodePtr** ReturnPointer(MapNodePtr** value)
    {
        return value;
    }

    internal static MultiNodePtr** ReturnPointer(MultiNodePtr** value)
    {
        return value;
    }

    internal static HashSlotRef** ReturnPointer(HashSlotRef** value)
    {
        return value;
    }

    /// <summary>
    /// Copies the write position at offset 4 into the first field and returns it. Neither field
    /// moves forward here.
    /// </summary>
    internal static AqTreeNode* ReadAndAdvance(NodeCopyCursor* cursor)
    {
        AqTreeNode* current = *(AqTreeNode**)((byte*)cursor + 4);
        *(AqTreeNode**)cursor = current;
        return current;
    }

    /// <summary>
    /// Sets both the start and the write position to first and keeps the allocator at offset 8.
    /// PushElement depends on the write position set here.
    /// </summary>
    internal static NodeCopyCursor* InitializeCursor(NodeCopyCursor* cursor, AqTreeNode* first, BlockAllocator* allocator)
    {
        *(AqTreeNode**)cursor = first;
        *(AqTreeNode**)((byte*)cursor + 4) = first;
        *(BlockAllocator**)((byte*)cursor + 8) = allocator;
        return cursor;
    }

    /// <summary>
    /// Initializes the cursor's storage by treating it as a StringAllocator.
    /// </summary>
    internal static SetCursorRef* ClearBuffer(SetCursorRef* cursor)
    {
        InitStringAllocator((StringAllocator*)cursor);
        return cursor;
    }

    internal static SetCursor* ClearHeader(SetCursor* cursor)
    {
        *(int*)cursor = 0;
        *(int*)((byte*)cursor + 4) = 0;
        return cursor;
    }

    internal static SetAllocator* ReturnPointer(SetAllocator* value)
    {
        return value;
    }

    internal static MapAllocator* CastToNodeBase(SetHeader* header)
    {
        return (MapAllocator*)header;
    }

    /// <summary>
    /// A set node's short value sits at offset 14, whereas map nodes keep their key at offset 16.
    /// The header is not used.
    /// </summary>
    internal static short* NodeValueAddress(TreeHeader2* header, SetNodePtr* node)
    {
        return (short*)((byte*)node + 14);
    }

    internal static short* CastToShortPointer(TreeHeader2* header, PairValue* value)
    {
        return (short*)value;
    }

    internal static void NoOpInsert(TreeHeader2* header, StorageFlag flag)
    {
    }

    /// <summary>
    /// Initializes the cursor's storage by treating it as a StringCursor.
    /// </summary>
    internal static MapCursor* ClearBuffer(MapCursor* cursor)
    {
        InitStringCursor((StringCursor*)cursor);
        return cursor;
    }

    internal static MapNodeRef* ClearHeader(MapNodeRef* node)
    {
        *(int*)node = 0;
        *(int*)((byte*)node + 4) = 0;
        return node;
    }

    internal static MapAllocatorBase* ReturnPointer(MapAllocatorBase* value)
    {
        return value;
    }

    internal static void NoOpInsert(MapHeader* header, StorageFlag flag)
    {
    }

    /// <summary>
    /// Initializes the iterator's storage by treating it as StringNodes.
    /// </summary>
    internal static ListIterator* ClearBuffer(ListIterator* iterator)
    {
        InitStringNodes((StringNodes*)iterator);
        return iterator;
    }

    internal static MultiNodeRef* ClearHeader(MultiNodeRef* node)
    {
        *(int*)node = 0;
        *(int*)((byte*)node + 4) = 0;
        return node;
    }

    internal static MultiAllocator* ReturnPointer(MultiAllocator* value)
    {
        return value;
    }

    internal static void NoOpInsert(ListHeader* header, StorageFlag flag)
    {
    }

    /// <summary>
    /// Byte count between the pointer at offset 4 and the one at offset 8.
    /// </summary>
    internal static uint BufferLength(ByteBuffer* buffer)
    {
        return (uint)(int)(*(sbyte**)((byte*)buffer + 8) - *(sbyte**)((byte*)buffer + 4));
    }

    internal static MapAllocator* CastToNodeBase(BucketRef* bucket)
    {
        return (MapAllocator*)bucket;
    }

    internal static StringKey* ClearBuffer(StringKey* key)
    {
        InitStringAllocator((StringAllocator*)key);
        return key;
    }

    internal static TreeKeyRef* ClearBuffer(TreeKeyRef* key)
    {
        InitStringCursor((StringCursor*)key);
        return key;
    }

    internal static void NoOpInsert(HashTableHeader* header, HashBucketVector* buckets)
    {
    }

    internal static ListCursor* ClearBuffer(ListCursor* cursor)
    {
        InitStringNodes((StringNodes*)cursor);
        return cursor;
    }

    internal static void NoOpReset(HashTableHeader* header)
    {
    }

    internal static void NoOpReset2(HashTableHeader* header)
    {
    }

    /// <summary>
    /// Signed byte distance; it is negative when last lies before first.
    /// </summary>
    internal static int PointerDifference(sbyte* first, sbyte* last)
    {
        return (int)(last - first);
    }

    /// <summary>
    /// Forwards to the four-argument CopyBytesForward, reinterpreting the buffer as its block
    /// argument.
    /// </summary>
    internal static sbyte* CopyBytesForward(ByteBuffer* buffer, sbyte* first, sbyte* last, sbyte* target)
    {
        return CopyBytesForward(first, last, target, (BlockNine*)buffer);
    }

    /// <summary>
    /// Copies last - first bytes to the front of target and returns target + count, the position
    /// just after the copied bytes.
    /// </summary>
    internal static sbyte* CopyBytesBackward(sbyte* first, sbyte* last, sbyte* target)
    {
        uint count = (uint)(int)(last - first);
        MoveMemory((void*)target, (void*)first, count);
        return target + (int)count;
    }

    internal static MapNodes* ReturnPointer(MapNodes* value)
    {
        return value;
    }

    internal static PairValue* ReturnPointer(PairValue* value)
    {
        return value;
    }

    internal static ListNodes* ReturnPointer(ListNodes* value)
    {
        return value;
    }

    /// <summary>
    /// Builds target's slots from source via ConstructTableSlots; the bucket vector is not used.
    /// </summary>
    internal static void MoveRange(HashBucketVector* buckets, TableSlots* target, TableSlots* source)
    {
        ConstructTableSlots(target, source);
    }

    /// <summary>
    /// Places the bytes so they end at targetEnd; the tag only selects this overload.
    /// </summary>
    internal static sbyte* CopyBytesBackward(sbyte* first, sbyte* last, sbyte* targetEnd, FloatCopyTag tag)
    {
        uint count = (uint)(int)(last - first);
        return (sbyte*)MoveMemory((void*)(targetEnd - (int)count), (void*)first, count);
    }

    /// <summary>
    /// Copies node to the cursor's write position and then advances that position by one 28-byte
    /// element, so successive calls fill consecutive slots.
    /// </summary>
    internal static void PushElement(NodeCopyCursor* cursor, AqTreeNode* node)
    {
        AqTreeNode** next = (AqTreeNode**)((byte*)cursor + 4);
        // Construction happens before the position moves, so the element is always written at the
        // old position.
        ConstructNodeCopy(*next, node);
        *next = (AqTreeNode*)((byte*)*next + 28);
    }

    internal static short* CastToShortPointer(PairValue* value)
    {
        return (short*)value;
    }

    internal static TableHeader2* ReturnPointer(TableHeader2* value)
    {
        return value;
    }

    internal static void NoOpInsert(HashBucketVector* target, HashBucketVector* source)
    {
    }

    /// <summary>
    /// Limits paired with ScaleCapacity3 (20-byte nodes) and ScaleCapacity2 (24-byte nodes); the
    /// overloads below return these same two values for their headers.
    /// </summary>
    internal static uint MaxCapacity(TreeHeader2* header)
    {
        return 214748364u;
    }

    internal static uint MaxCapacity(MapHeader* header)
    {
        return 178956970u;
    }

    internal static uint MaxCapacity(ListHeader* header)
    {
        return 178956970u;
    }

    internal static uint MaxCapacity(SetAllocator* allocator)
    {
        return 214748364u;
    }

    internal static SetAllocator* CastToNodePointer(SetHeader* header)
    {
        return (SetAllocator*)header;
    }

    internal static uint MaxCapacity(MapAllocatorBase* allocator)
    {
        return 178956970u;
    }

    internal static MapAllocatorBase* CastToNodePointer(MapRootHeader* header)
    {
        return (MapAllocatorBase*)header;
    }

    internal static uint MaxCapacity(MultiAllocator* allocator)
    {
        return 178956970u;
    }

    internal static MultiAllocator* CastToNodePointer(MultiRootHeader* header)
    {
        return (MultiAllocator*)header;
    }

    internal static SetAllocator* CastToNodePointer(BucketCursor* cursor)
    {
        return (SetAllocator*)cursor;
    }

    internal static MapAllocatorBase* CastToNodePointer2(SetRootRef* root)
    {
        return (MapAllocatorBase*)root;
    }

    internal static MultiAllocator* CastToNodePointer(MultiCursor* cursor)
    {
        return (MultiAllocator*)cursor;
    }

    /// <summary>
    /// Same result as the two-argument PointerDifference; the comparer is not used.
    /// </summary>
    internal static int PointerDifference(sbyte* first, sbyte* last, Comparer comparer)
    {
        return (int)(last - first);
    }

    /// <summary>
    /// Copies count bytes to target and returns the end of the destination; the block argument is
    /// not used.
    /// </summary>
    internal static sbyte* CopyBytesForward(sbyte* first, sbyte* last, sbyte* target, BlockNine* block)
    {
        uint count = (uint)(int)(last - first);
        MoveMemory((void*)target, (void*)first, count);
        return target + (int)count;
    }

    internal static sbyte* CopyBytesForward(sbyte* first, sbyte* last, sbyte* target, FloatCopyTag tag)
    {
        uint count = (uint)(int)(last - first);
        MoveMemory((void*)target, (void*)first, count);
        return target + (int)count;
    }

    /// <summary>
    /// Forwards value to AllocateMapNode with the header reinterpreted; the flag is not used. The
    /// set and multi overloads below follow the same pattern.
    /// </summary>
    internal static MapNodePtr* FindNodeWithKey(MapHeader* header, StorageFlag flag, MapNodes* value)
    {
        return AllocateMapNode((MapRootHeader*)header, value);
    }

    internal static MapCursor* ReturnPointer(MapCursor* value)
    {
        return value;
    }

    internal static MapCursor* ReturnPointer2(MapCursor* value)
    {
        return value;
    }

    internal static SetNodePtr* FindNodeWithKey(TreeHeader2* header, StorageFlag flag, PairValue* value)
    {
        return AllocateSetNode((SetHeader*)header, value);
    }

    internal static SetCursorRef* ReturnPointer2(SetCursorRef* value)
    {
        return value;
    }

    internal static SetCursorRef* ReturnPointer(SetCursorRef* value)
    {
        return value;
    }

    internal static MultiNodePtr* FindNodeWithKey(ListHeader* header, StorageFlag flag, ListNodes* value)
    {
        return AllocateMultiNode((MultiRootHeader*)header, value);
    }

    internal static ListIterator* ReturnPointer(ListIterator* value)
    {
        return value;
    }

    internal static ListIterator* ReturnPointer2(ListIterator* value)
    {
        return value;
    }

    /// <summary>
    /// Copies the range so it ends at targetEnd and returns MoveMemory's result, the same as
    /// RotateBytes.
    /// </summary>
    internal static sbyte* CopyBytesForward(sbyte* first, sbyte* last, sbyte* targetEnd)
    {
        uint count = (uint)(int)(last - first);
        return (sbyte*)MoveMemory((void*)(targetEnd - (int)count), (void*)first, count);
    }

    internal static AqTreeNode* ReturnPointer3(AqTreeNode* value)
    {
        return value;
    }

    internal static void MoveElement3(BlockAllocator* allocator, AqTreeNode* target, AqTreeNode* source)
    {
        ConstructNodeCopy(target, source);
    }

    internal static void PushElement2(NodeCopyCursor* cursor, AqTreeNode* node)
    {
        AqTreeNode** next = (AqTreeNode**)((byte*)cursor + 4);
        ConstructNodeCopy(*next, node);
        *next = (AqTreeNode*)((byte*)*next + 28);
    }

    internal static void NoOpInsert(HashBucketVector* target, HashBucketVector* source, AllocatorTag tag)
    {
    }

    /// <summary>
    /// Returns the converter unchanged; the range pointers are not read.
    /// </summary>
    internal static ConverterTag* ReturnPointer(ConverterTag* converter, sbyte** first, sbyte** last)
    {
        return converter;
    }

    /// <summary>
    /// The block, converter and policy arguments are not used. Only the byte range and target
    /// determine the copy.
    /// </summary>
    internal static sbyte* CopyBytesForward(sbyte* first, sbyte* last, sbyte* target, BlockNine* block, ConverterTag converter, CopyPolicy policy)
    {
        uint count = (uint)(int)(last - first);
        MoveMemory((void*)target, (void*)first, count);
        return target + (int)count;
    }

    /// <summary>
    /// Reinterprets the header as its allocator and reuses the 20-byte InsertNode; the map and
    /// multi overloads below do the same with 24 bytes.
    /// </summary>
    internal static void InsertNode(SetHeader* header, SetNodePtr* node)
    {
        InsertNode((SetAllocator*)header, node);
    }

    internal static void InsertNode(MapRootHeader* header, MapNodePtr* node)
    {
        InsertNode((MapAllocatorBase*)header, node);
    }

    internal static void InsertNode(MultiRootHeader* header, MultiNodePtr* node)
    {
        InsertNode((MultiAllocator*)header, node);
    }

    /// <summary>
    /// Copies the three floats at offsets 4, 8 and 12; the first 4 bytes of target are left as they
    /// were.
    /// </summary>
    internal static Vector3Value* CopyVector(Vector3Value* target, Vector3Value* source)
    {
        *(float*)((byte*)target + 4) = *(float*)((byte*)source + 4);
        *(float*)((byte*)target + 8) = *(float*)((byte*)source + 8);
        *(float*)((byte*)target + 12) = *(float*)((byte*)source + 12);
        return target;
    }

    /// <summary>
    /// The doubles are narrowed to float, so a value such as 0.1 reads back from GetVector as
    /// roughly 0.10000000149.
    /// </summary>
    internal static void SetVector(Vector3Value* vector, double x, double y, double z)
    {
        *(float*)((byte*)vector + 4) = (float)x;
        *(float*)((byte*)vector + 8) = (float)y;
        *(float*)((byte*)vector + 12) = (float)z;
    }

    /// <summary>
    /// Each float is widened to double exactly, so any precision loss comes from the earlier store.
    /// </summary>
    internal static void GetVector(Vector3Value* vector, double* x, double* y, double* z)
    {
        *x = *(float*)((byte*)vector + 4);
        *y = *(float*)((byte*)vector + 8);
        *z = *(float*)((byte*)vector + 12);
    }

    /// <summary>
    /// TableSlots uses the same layout as Vector3Value: x, y and z at offsets 4, 8 and 12.
    /// </summary>
    internal static void SetVector(TableSlots* slots, float x, float y, float z)
    {
        *(float*)((byte*)slots + 4) = x;
        *(float*)((byte*)slots + 8) = y;
        *(float*)((byte*)slots + 12) = z;
    }

    internal static void SetVector(TableSlots* slots, double x, double y, double z)
    {
        *(float*)((byte*)slots + 4) = (float)x;
        *(float*)((byte*)slots + 8) = (float)y;
        *(float*)((byte*)slots + 12) = (float)z;
    }

    internal static void GetVector(TableSlots* slots, float* x, float* y, float* z)
    {
        *x = *(float*)((byte*)slots + 4);
        *y = *(float*)((byte*)slots + 8);
        *z = *(float*)((byte*)slots + 12);
    }

    internal static void GetVector(TableSlots* slots, double* x, double* y, double* z)
    {
        *x = *(float*)((byte*)slots + 4);
        *y = *(float*)((byte*)slots + 8);
        *z = *(float*)((byte*)slots + 12);
    }

    /// <summary>
    /// The scalar is a float at offset 16; the double overload narrows its value first.
    /// </summary>
    internal static void SetScalar(TableSlots* slots, float value)
    {
        *(float*)((byte*)slots + 16) = value;
    }

    internal static void SetScalar(TableSlots* slots, double value)
    {
        *(float*)((byte*)slots + 16) = (float)value;
    }

    /// <summary>
    /// A negative stored value reports false and leaves result unwritten. Since NaN &lt; 0 and -0.0
    /// &lt; 0 are both false, NaN and negative zero are returned as present.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryGetScalar(TableSlots* slots, float* result)
    {
        float value = *(float*)((byte*)slots + 16);
        if (value < 0f)
        {
            return false;
        }
        *result = value;
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryGetScalar(TableSlots* slots, double* result)
    {
        float value = *(float*)((byte*)slots + 16);
        if (value < 0f)
        {
            return false;
        }
        *result = value;
        return true;
    }

    /// <summary>
    /// True when the 4-byte field at offset 20 is nonzero; GetValueFlag reads that same field as a
    /// pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasValue(TableSlots* slots)
    {
        return *(int*)((byte*)slots + 20) != 0;
    }

    internal static Vector3Value* GetValueFlag(TableSlots* slots)
    {
        return *(Vector3Value**)((byte*)slots + 20);
    }

    /// <summary>
    /// Writes the string as a 4-byte length from WriteInt32 followed by its bytes, the layout that
    /// ReadStringBuffer parses back.
    /// </summary>
    internal static void WriteStringBuffer(SmallString* text, ByteBuffer* buffer)
    {
        // The length is read from offset 16 of the string.
        int length = *(int*)((byte*)text + 16);
        WriteInt32(length, buffer);
        // Reserves room for the span between the buffer's first two pointer fields plus the string
        // length before any bytes are pushed.
        WriterReserve(buffer, (uint)((int)(*(sbyte**)((byte*)buffer + 4) - *(sbyte**)buffer) + length));
        for (int index = 0; index < length; index++)
        {
            sbyte* data = (sbyte*)text;
            // A capacity field at offset 20 of 16 or more means the characters live behind the
            // pointer at offset 0; otherwise they are stored inline starting at offset 0.
            if (*(uint*)((byte*)text + 20) >= 16u)
            {
                data = *(sbyte**)text;
            }
            PushByte(buffer, data + index);
        }
    }

    /// <summary>
    /// Reads a length-prefixed string and returns the position just after it. It returns null with
    /// an empty string when the prefix is negative or claims more bytes than follow it, for example
    /// a length of 10 with only 10 bytes left. The 4-byte prefix itself is counted inside
    /// available.
    /// </summary>
    internal static sbyte* ReadStringBuffer(sbyte* data, int available, SmallString* text)
    {
        // Clearing first means text is empty even if the read then fails.
        SetStringLength(text, 0u);
        int length = *(int*)data;
        data += 4;
        if (length < 0 || length > available - 4)
        {
            SetStringLength(text, 0u);
            return null;
        }
        // Reserves length characters, then copies each byte with PushChar while data moves in
        // step, so the returned pointer is just past the last byte read.
        ReserveString(text, (uint)length);
        for (int index = 0; index < length; index++)
        {
            PushChar(text, *data);
            data++;
        }
        return data;
    }

    /// <summary>
    /// Resolves the inline or heap character data the same way as WriteStringBuffer and returns the
    /// address offset characters in.
    /// </summary>
    internal static sbyte* StringBufferEnd(SmallString* text, uint offset)
    {
        sbyte* data = (sbyte*)text;
        if (*(uint*)((byte*)text + 20) >= 16u)
        {
            data = *(sbyte**)text;
        }
        return data + (int)offset;
    }

    internal static void ClearStringBuffer(SmallString* text)
    {
        SetStringLength(text, 0u);
    }

    internal static SmallString* AppendByte(SmallString* text, sbyte value)
    {
        PushChar(text, value);
        return text;
    }

    /// <summary>
    /// Writes the new length at offset 16 and a zero byte at that position, so the characters stay
    /// zero-terminated. The storage must already hold length + 1 bytes.
    /// </summary>
    internal static void SetStringLength(SmallString* text, uint length)
    {
        *(int*)((byte*)text + 16) = (int)length;
        sbyte* data = (sbyte*)text;
        if (*(uint*)((byte*)text + 20) >= 16u)
        {
            data = *(sbyte**)text;
        }
        data[(int)length] = 0;
    }

    /// <summary>
    /// Returns the address of the byte at offset 12 of the vertex.
    /// </summary>
    internal static bool* BoolAddress(Vertex* vertex)
    {
        return (bool*)((byte*)vertex + 12);
    }

    /// <summary>
    /// Iterators are equal only when they hold the same element address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NotEquals(Record40Iterator* left, Record40Iterator* right)
    {
        return *(void**)left != *(void**)right;
    }

    internal static Record40Alt* ReturnPointer(Record40Iterator* iterator)
    {
        return *(Record40Alt**)iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NotEquals(FloatBlockIterator* left, FloatBlockIterator* right)
    {
        return *(void**)left != *(void**)right;
    }

    internal static FloatBlock12Pair* ReturnPointer(FloatBlockIterator* iterator)
    {
        return *(FloatBlock12Pair**)iterator;
    }

    /// <summary>
    /// Copies the iterator's stored pointer into result.
    /// </summary>
    internal static SpanPointerHolder* CopyPointer(TreeIterator* iterator, SpanPointerHolder* result)
    {
        *(void**)result = *(void**)iterator;
        return result;
    }

    /// <summary>
    /// Pointer arithmetic on AqTreeNode** scales index by the pointer size, so index 3 is 12 bytes
    /// past the start.
    /// </summary>
    internal static AqTreeNode** ElementAt(NodePointerStack* stack, uint index)
    {
        return *(AqTreeNode***)stack + index;
    }

    /// <summary>
    /// The end at offset 4 minus the start at offset 0, shifted right by 2, counts the 4-byte
    /// pointers held.
    /// </summary>
    internal static uint ElementCount(NodePointerStack* stack)
    {
        byte* begin = *(byte**)stack;
        byte* end = *(byte**)((byte*)stack + 4);
        return (uint)((int)(end - begin) >> 2);
    }

    /// <summary>
    /// Moves the end back one 4-byte slot without any check; the stack must hold at least one
    /// element.
    /// </summary>
    internal static void PopElement(NodePointerStack* stack)
    {
        byte** end = (byte**)((byte*)stack + 4);
        *end = *end - 4;
    }

    /// <summary>
    /// Delegates the append, including any growth, to PushBack.
    /// </summary>
    internal static void PushElement(NodePointerStack* stack, AqTreeNode** node)
    {
        PushBack(stack, node);
    }

    internal static void ClearElements(NodePointerStack* stack)
    {
        ReleaseElements(stack);
    }

    /// <summary>
    /// Zeroes the start, end and offset 8 fields so the stack begins empty with all three pointers
    /// null.
    /// </summary>
    internal static NodePointerStack* InitializeList(NodePointerStack* stack)
    {
        *(int*)stack = 0;
        *(int*)((byte*)stack + 4) = 0;
        *(int*)((byte*)stack + 8) = 0;
        return stack;
    }

    /// <summary>
    /// Follows the entry's pointer and skips 8 bytes to reach the slot data;
    /// ReturnPointer(TableEntryRef*) has the same body.
    /// </summary>
    internal static TableSlots* ReturnPointer2(TableEntryRef* entry)
    {
        return (TableSlots*)(*(byte**)entry + 8);
    }

    /// <summary>
    /// Entries are 16 bytes wide, so index 3 lies 48 bytes past the start.
    /// </summary>
    internal static NodeRange* ElementAt(NodeVector* vector, uint index)
    {
        return (NodeRange*)(*(byte**)vector + index * 16u);
    }

    /// <summary>
    /// The end iterator copies the pointer at offset 4 and the start iterator copies the one at
    /// offset 0.
    /// </summary>
    internal static FloatBlockListIterator* CopyFromEnd(ManagedList* list, FloatBlockListIterator* result)
    {
        *(void**)result = *(void**)((byte*)list + 4);
        return result;
    }

    internal static FloatBlockListIterator* CopyFromStart(ManagedList* list, FloatBlockListIterator* result)
    {
        *(void**)result = *(void**)list;
        return result;
    }

    /// <summary>
    /// The same start and end fields are read from a pair to produce Record40 iterators.
    /// </summary>
    internal static Record40Iterator* CopyFromEnd(FloatBlock12Pair* pair, Record40Iterator* result)
    {
        *(void**)result = *(void**)((byte*)pair + 4);
        return result;
    }

    internal static Record40Iterator* CopyFromStart(FloatBlock12Pair* pair, Record40Iterator* result)
    {
        *(void**)result = *(void**)pair;
        return result;
    }

    /// <summary>
    /// Vector3 keeps x at offset 0, y at 4 and z at 8, unlike Vector3Value and TableSlots, which
    /// start at offset 4.
    /// </summary>
    internal static float* ZAddress(Vector3* vector)
    {
        return (float*)((byte*)vector + 8);
    }

    internal static float* YAddress(Vector3* vector)
    {
        return (float*)((byte*)vector + 4);
    }

    internal static float* XAddress(Vector3* vector)
    {
        return (float*)vector;
    }

    internal static float* ZAddress2(Vector3* vector)
    {
        return (float*)((byte*)vector + 8);
    }

    internal static float* YAddress2(Vector3* vector)
    {
        return (float*)((byte*)vector + 4);
    }

    internal static float* XAddress2(Vector3* vector)
    {
        return (float*)vector;
    }

    internal static TableSlots* ReturnPointer3(TableSlots* value)
    {
        return value;
    }

    /// <summary>
    /// Equality compares the stored element addresses only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool Equals(Record40Iterator* left, Record40Iterator* right)
    {
        return *(void**)left == *(void**)right;
    }

    /// <summary>
    /// Steps to the next 40-byte record; no bounds check is made against an end iterator.
    /// </summary>
    internal static Record40Iterator* Advance(Record40Iterator* iterator)
    {
        *(byte**)iterator = *(byte**)iterator + 40;
        return iterator;
    }

    /// <summary>
    /// The header is not used; the record pointer is stored as is.
    /// </summary>
    internal static Record40Iterator* SetPointer(Record40Iterator* iterator, Record40Alt* record, Header* header)
    {
        *(Record40Alt**)iterator = record;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool Equals(FloatBlockIterator* left, FloatBlockIterator* right)
    {
        return *(void**)left == *(void**)right;
    }

    /// <summary>
    /// Steps to the next 12-byte block.
    /// </summary>
    internal static FloatBlockIterator* Advance(FloatBlockIterator* iterator)
    {
        *(byte**)iterator = *(byte**)iterator + 12;
        return iterator;
    }

    internal static FloatBlockListIterator* SetPointer(FloatBlockListIterator* iterator, FloatBlock12Pair* pair, Header* header)
    {
        *(FloatBlock12Pair**)iterator = pair;
        return iterator;
    }

    /// <summary>
    /// Stores the pointer; the length argument is not used.
    /// </summary>
    internal static SpanPointerHolder* SetPointer(SpanPointerHolder* holder, SpanPointer* pointer, SpanLength* length)
    {
        *(SpanPointer**)holder = pointer;
        return holder;
    }

    internal static SpanPointer** CastToPointerPointer(SpanHeader* header)
    {
        return (SpanPointer**)header;
    }

    internal static SpanLength* CastToPointer(SpanHeader* header)
    {
        return (SpanLength*)header;
    }

    /// <summary>
    /// A range keeps its end pointer at offset 4 and its begin pointer at offset 0.
    /// </summary>
    internal static AqTreeNode*** EndPointerField(NodePointerRange* range)
    {
        return (AqTreeNode***)((byte*)range + 4);
    }

    internal static AqTreeNode*** EndPointerField2(NodePointerRange* range)
    {
        return (AqTreeNode***)((byte*)range + 4);
    }

    internal static AqTreeNode*** BeginPointerField(NodePointerRange* range)
    {
        return (AqTreeNode***)range;
    }

    internal static AqTreeNode*** BeginPointerField2(NodePointerRange* range)
    {
        return (AqTreeNode***)range;
    }

    internal static NodePointerRangeBase* CastToBase(NodePointerRange* range)
    {
        return (NodePointerRangeBase*)range;
    }

    /// <summary>
    /// Zeroes three 4-byte fields, so the range's pointers become null and it starts empty.
    /// </summary>
    internal static NodePointerRange* ClearHeader(NodePointerRange* range)
    {
        *(int*)range = 0;
        *(int*)((byte*)range + 4) = 0;
        *(int*)((byte*)range + 8) = 0;
        return range;
    }

    internal static void NoOpInsert(NodePointerStack* stack, AqTreeNode** first, AqTreeNode** last)
    {
    }

    /// <summary>
    /// True when the pointer at offset 8 differs from the end pointer at offset 4; the start
    /// pointer is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasElements(NodePointerStack* stack)
    {
        return *(void**)((byte*)stack + 8) != *(void**)((byte*)stack + 4);
    }

    internal static TableSlots* ReturnPointer(TableEntryRef* entry)
    {
        return (TableSlots*)(*(byte**)entry + 8);
    }

    internal static void NoOpInsert(Record40Iterator* target, Record40Iterator* source)
    {
    }

    internal static void NoOpInsert(FloatBlockIterator* target, FloatBlockIterator* source)
    {
    }

    internal static FloatBlockIterator* SetPointer(FloatBlockIterator* iterator, FloatBlock12Pair* pair, Header* header)
    {
        *(FloatBlock12Pair**)iterator = pair;
        return iterator;
    }

    /// <summary>
    /// Reinterprets the builder's storage as a SpanLength pointer without reading it.
    /// </summary>
    internal static SpanLength* CastToPointer(SpanBuilder* builder)
    {
        return (SpanLength*)builder;
    }
}
