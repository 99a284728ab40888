// Native structs and tags of the decompiled module code (Module1*.cs), declared opaque: the code
// reaches their fields through byte offsets only. Generated from the build's missing-type list.

internal struct Allocator
{
}

/// <summary>
/// These structs have no fields, so C# gives each a size of one byte: for a pointer p to one of
/// them, p + 3 moves 3 bytes, and adding a field would change that step everywhere such pointers
/// are indexed.
/// </summary>
internal struct Allocator12
{
}

/// <summary>
/// The structs are internal like the Module1 externs that name them; a public method taking one of
/// these pointers would fail to compile for inconsistent accessibility.
/// </summary>
internal struct Allocator48
{
}

internal struct AllocatorTag
{
}

internal struct AllocatorTag2
{
}

/// <summary>
/// Holds only a nested enum, which is a type member and not an instance field, so Anatomy still has
/// a size of one byte.
/// </summary>
internal struct Anatomy
{
	/// <summary>
	/// Has no named values; its underlying type is int and its default is 0, and a cast such as
	/// (Anatomy.AnatomyName)5 still compiles and holds 5.
	/// </summary>
	internal enum AnatomyName
	{
	}
}

internal struct AqTreeList
{
}

/// <summary>
/// Reached as AqTreeNode* and AqTreeNode** in the externs; giving it fields would change
/// sizeof(AqTreeNode) and so the step of node[1] for an AqTreeNode* node.
/// </summary>
internal struct AqTreeNode
{
}

internal struct BaseRange
{
}

internal struct BlockAllocator
{
}

internal struct BlockEight
{
}

internal struct BlockHandle
{
}

internal struct BlockHeader
{
}

internal struct BlockNine
{
}

internal struct BlockSix
{
}

internal struct BucketCursor
{
}

internal struct BucketRef
{
}

internal struct BufferBuilder
{
}

internal struct Builder
{
}

internal struct Builder2
{
}

/// <summary>
/// The target passed to the write externs: WriteInt32, WriteSingle, WriteRecord12, WriterReserve,
/// PushByte and the a overloads that take a value and a ByteBuffer*.
/// </summary>
internal struct ByteBuffer
{
}

internal struct ByteVector
{
}

internal struct CharBuffer
{
}

internal struct ClearedPair
{
}

internal struct CollectionHeader
{
}

internal struct Comparer
{
}

internal struct ConverterTag
{
}

internal struct CopyPolicy
{
}

internal struct CopyTag
{
}

internal struct Descriptor
{
}

internal struct FloatAllocator
{
}

internal struct FloatBlock12
{
}

internal struct FloatBlock12Pair
{
}

internal struct FloatBlockAllocator
{
}

internal struct FloatBlockAllocator2
{
}

internal struct FloatBlockCursor
{
}

internal struct FloatBlockCursor2
{
}

internal struct FloatBlockIterator
{
}

internal struct FloatBlockListIterator
{
}

internal struct FloatCopyTag
{
}

internal struct FloatCursor
{
}

internal struct FloatSpanHandle
{
}

internal struct FloatStorage
{
}

internal struct FloatVector
{
}

internal struct FloatVectorHeader
{
}

internal struct Handle
{
}

internal struct Handle10
{
	/// <summary>
	/// A nested type adds nothing to Handle10's layout; outside Handle10 it is written
	/// Handle10.NarrowBufferEntry.
	/// </summary>
	internal struct NarrowBufferEntry
	{
	}
}

internal struct HashBucketVector
{
}

internal struct HashBuckets
{
}

internal struct HashHeader
{
}

internal struct HashIterator
{
}

internal struct HashSlotPtr
{
}

internal struct HashSlotRef
{
}

internal struct HashTableHeader
{
}

internal struct Header
{
}

internal struct HeaderVector
{
}

internal struct Holder48
{
}

internal struct IntSource
{
	/// <summary>
	/// Like Anatomy.AnatomyName, an enum with no named values, named IntSource.Mode from outside.
	/// </summary>
	internal enum Mode
	{
	}
}

internal struct IntTarget
{
}

internal struct Item16
{
}

internal struct ItemHandle
{
}

internal struct ItemPointer
{
}

internal struct ItemRange
{
}

internal struct ItemRangeView
{
}

internal struct LinkEntry
{
}

internal struct LinkHeader
{
}

internal struct ListCursor
{
}

internal struct ListHeader
{
}

internal struct ListIterator
{
}

internal struct ListNodes
{
}

internal struct ListRange
{
}

internal struct LongString
{
}

internal struct ManagedList
{
}

internal struct ManagedVector
{
}

internal struct MapAllocator
{
}

internal struct MapAllocatorBase
{
}

internal struct MapCursor
{
}

internal struct MapHeader
{
}

internal struct MapNodePtr
{
}

internal struct MapNodeRef
{
}

internal struct MapNodes
{
}

internal struct MapRootHeader
{
}

internal struct MemoryBlock
{
}

internal struct MemoryWrapper
{
}

/// <summary>
/// One of the two structs that externs take by value rather than by pointer (AssignFloatRange), so
/// every call copies its single byte.
/// </summary>
internal struct MoveContext
{
}

internal struct MultiAllocator
{
}

internal struct MultiCursor
{
}

internal struct MultiHeader
{
}

internal struct MultiNodeAlloc
{
}

internal struct MultiNodePtr
{
}

internal struct MultiNodeRef
{
}

internal struct MultiRootHeader
{
}

internal struct NodeBlock
{
}

internal struct NodeCopyCursor
{
}

internal struct NodeCursor
{
}

internal struct NodeCursor2
{
}

internal struct NodePointer
{
}

internal struct NodePointerRange
{
}

internal struct NodePointerRangeBase
{
}

internal struct NodePointerStack
{
}

/// <summary>
/// NodeRange* is taken by NodeHash, CopyNodeRange, ReleaseNodeRange, abs and the a and c overloads,
/// so renaming it touches every one of those signatures.
/// </summary>
internal struct NodeRange
{
}

internal struct NodeRef
{
}

internal struct NodeValue
{
}

internal struct NodeVector
{
}

internal struct NodeVectorHandle
{
}

internal struct NodeVectorSlot
{
}

internal struct NodeVectorStorage
{
}

internal struct NodeVectorView
{
}

internal struct ObjectSlot
{
}

internal struct PairValue
{
}

internal struct RangeOwner
{
}

internal struct RangeStart
{
}

internal struct RangeView
{
}

internal struct RawItemView
{
}

internal struct RawNodeView
{
}

internal struct Record
{
}

internal struct Record12
{
}

internal struct Record40
{
}

internal struct Record40Allocator
{
}

internal struct Record40Allocator2
{
}

internal struct Record40Alt
{
}

internal struct Record40Buffer
{
}

internal struct Record40Buffer2
{
}

internal struct Record40Cursor
{
}

internal struct Record40Cursor2
{
}

internal struct Record40Holder
{
}

internal struct Record40Iterator
{
}

internal struct Record40Store
{
}

internal struct RecordAppender
{
}

internal struct RecordIterator
{
}

internal struct RecordListView
{
}

internal struct RecordOwner
{
}

internal struct SequenceHandle
{
}

internal struct SetAllocator
{
}

internal struct SetCursor
{
}

internal struct SetCursorRef
{
}

internal struct SetHeader
{
}

internal struct SetNodePtr
{
}

internal struct SetRootHeader
{
}

internal struct SetRootRef
{
}

internal struct SlotAppender
{
}

internal struct SlotHandle
{
}

internal struct SlotVector
{
}

/// <summary>
/// SmallString* is what ConstructSmallString, AssignFromBuffer, ReserveString and PushChar receive;
/// they get only the address, never a size.
/// </summary>
internal struct SmallString
{
}

internal struct SpanBuilder
{
}

internal struct SpanHeader
{
}

internal struct SpanLength
{
}

internal struct SpanPointer
{
}

internal struct SpanPointerHolder
{
}

/// <summary>
/// Passed by value to ListInsert next to a bool, so any field added here changes what each
/// ListInsert call copies.
/// </summary>
internal struct StorageFlag
{
}

internal struct StringAllocator
{
}

internal struct StringCursor
{
}

internal struct StringHandle
{
}

internal struct StringKey
{
}

internal struct StringNodes
{
}

internal struct TableEntryRef
{
}

internal struct TableHeader
{
}

internal struct TableHeader2
{
}

internal struct TableSlots
{
}

internal struct TreeHeader
{
}

internal struct TreeHeader2
{
}

internal struct TreeIterator
{
}

internal struct TreeKeyRef
{
}

internal struct Vector16
{
}

internal struct Vector3
{
}

internal struct Vector3Allocator
{
}

internal struct Vector3Buffer
{
}

internal struct Vector3Container
{
}

internal struct Vector3Cursor
{
}

internal struct Vector3Header
{
}

internal struct Vector3Holder
{
}

internal struct Vector3List
{
}

internal struct Vector3Store
{
}

internal struct Vector3Value
{
}

/// <summary>
/// Distinct from Vector3 for overload resolution: a and b each have a Vector3 and a Vector3f
/// four-pointer overload, chosen by which of the two the first argument points at.
/// </summary>
internal struct Vector3f
{
}

internal struct Vector4Buffer
{
}

internal struct Vector4Container
{
}

internal struct Vector4Cursor
{
}

internal struct Vector4List
{
}

internal struct VectorHeader
{
}

internal struct Vertex
{
}

internal struct VertexAllocator
{
}

internal struct VertexCursor
{
}

internal struct VertexPtrVector
{
}

internal struct VertexSpanHandle
{
}

internal struct VertexStorage
{
}

internal struct VertexVector
{
}

internal struct WideBuffer
{
	/// <summary>
	/// Like Handle10.NarrowBufferEntry, it is nested, written WideBuffer.CharBufferEntry from
	/// outside, and adds nothing to WideBuffer's one-byte size.
	/// </summary>
	internal struct CharBufferEntry
	{
	}
}

internal struct WideBufferHeader
{
}

/// <summary>
/// With no constructor or field, new ZeroHeader() and default(ZeroHeader) are the same value, and
/// any two instances compare equal under ValueType.Equals.
/// </summary>
internal struct ZeroHeader
{
}
