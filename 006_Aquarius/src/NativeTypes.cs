// Native structs of the decompiled module code (Module1*.cs),
// declared opaque: the code reaches their fields through byte offsets only, or passes them as
// empty tags. Generated from the build's missing-type list (CS0246/CS0122/CS0426); not typed.

internal struct Affine3
{
}

/// <summary>
/// Affine3Pair, like every struct in this file, declares no fields, so new Affine3Pair() and
/// default(Affine3Pair) are the same and only value. The runtime still gives each such struct a
/// size of one byte: sizeof, Unsafe.SizeOf and Marshal.SizeOf all return 1. So with an Affine3Pair*
/// p, p + 1 moves one byte, and any read through the pointer must add its own byte offset rather
/// than rely on the type's size.
/// </summary>
internal struct Affine3Pair
{
}

internal struct Affine4
{
}

internal struct Allocation
{
}

internal struct AllocationTag
{
}

internal struct Allocator
{
}

internal struct Allocator16
{
}

internal struct Allocator2
{
}

internal struct Allocator3
{
}

internal struct Allocator4
{
}

internal struct AllocatorBase
{
}

internal struct AllocatorHandle
{
}

internal struct AllocatorState
{
}

internal struct AllocatorStateA
{
}

internal struct AllocatorStateB
{
}

internal struct AllocatorTag
{
}

internal struct an0
{
}

internal struct an1
{
}

internal struct an3
{
}

internal struct an4
{
}

internal struct an6
{
}

internal struct an7
{
}

internal struct an9
{
}

/// <summary>
/// Anatomy has no instance fields of its own. Nesting the enum inside it only scopes the name, so
/// callers write Anatomy.AnatomyName. A nested type adds no storage, so sizeof(Anatomy) stays 1.
/// </summary>
internal struct Anatomy
{
	/// <summary>
	/// AnatomyName defines no members, so its underlying type is int and its default is 0. Any int
	/// casts to it without error, and Enum.IsDefined returns false for every value. ToString prints
	/// the bare number, for example "3" for (Anatomy.AnatomyName)3.
	/// </summary>
	internal enum AnatomyName
	{
	}
}

internal struct AnimationState
{
}

internal struct anz
{
}

internal struct DoubleVector
{
}

internal struct LabeledBlocks
{
}

internal struct LabeledFloatLists
{
}

internal struct LabeledFloatListsVector
{
}

internal struct LabeledBlocksVector
{
}

internal struct LabeledFloatListsView
{
}

internal struct LabeledFloatListsAllocator
{
}

internal struct LabeledBlocksView
{
}

internal struct LabeledBlocksAllocator
{
}

internal struct aoa
{
}

internal struct aoc
{
}

internal struct aoe
{
}

internal struct aog
{
}

internal struct aoh
{
}

internal struct aoi
{
}

internal struct aol
{
}

internal struct aom
{
}

internal struct aon
{
}

internal struct LabeledFloatListsVectorRef
{
}

internal struct LabeledBlocksVectorRef
{
}

internal struct DoublePairEntryVectorRef
{
}

internal struct DoublePairEntry
{
}

internal struct aos
{
}

internal struct aot
{
}

internal struct aou
{
}

internal struct aov
{
}

internal struct aow
{
}

internal struct aox
{
}

internal struct aoy
{
}

internal struct aoz
{
}

internal struct WallTransformPointerHolder
{
}

internal struct WallTransformAllocator
{
}

internal struct ap2
{
}

internal struct ap4
{
}

internal struct ap5
{
}

internal struct DoubleVectorView
{
}

internal struct DoubleAllocator
{
}

internal struct DoublePairEntryView
{
}

internal struct DoublePairEntryAllocator
{
}

internal struct LabeledFloatListsStorage
{
}

internal struct LabeledFloatListsPointers
{
}

internal struct LabeledBlocksStorage
{
}

internal struct LabeledBlocksPointers
{
}

internal struct DoubleStorage
{
}

internal struct DoublePointers
{
}

internal struct DoublePairEntryStorage
{
}

internal struct DoublePairEntryPointers
{
}

internal struct Appender
{
}

internal struct DoublePairEntryRange
{
}

internal struct LabeledBlocksRange
{
}

internal struct LabeledFloatListsRange
{
}

internal struct ItemFloatPairRecord
{
	/// <summary>
	/// The nested declaration adds no bytes to ItemFloatPairRecord, which stays one byte in size.
	/// </summary>
	internal struct a
	{
	}
}

internal struct FloatPairVector
{
}

internal struct WallTransformVector
{
}

internal struct FloatPairPointerHolder
{
}

internal struct FloatPairAllocator
{
}

internal struct ArgBlock
{
}

internal struct ArrayCore
{
}

internal struct ArrayCursor
{
}

internal struct ArrayHeader
{
}

internal struct ArrayKeyA
{
}

internal struct ArrayKeyB
{
}

internal struct ArrayKeyC
{
}

internal struct Block20Init
{
}

internal struct BlockBuffer
{
}

internal struct BlockCell
{
}

internal struct BlockEntry
{
}

internal struct BlockList
{
}

internal struct BlockRange2
{
}

internal struct BlockRange3
{
}

internal struct BlockRef
{
}

internal struct BlockRef2
{
}

internal struct BlockRef3
{
}

internal struct BlockSource
{
}

internal struct BlockSpan
{
}

internal struct BlockVector
{
}

internal struct BlockWriter
{
}

internal struct BoolBlock
{
}

internal struct BoolList
{
}

internal struct Bounds2
{
}

internal struct Bounds3
{
}

internal struct Bounds3Inserter
{
}

internal struct BoundsHandle
{
}

internal struct BoundsState
{
}

internal struct Box
{
}

internal struct Bucket
{
}

internal struct BucketRange
{
}

internal struct BucketTable
{
}

internal struct BucketTableHolder
{
}

internal struct Buffer12
{
}

internal struct Buffer122
{
}

internal struct Buffer16
{
}

internal struct Buffer24End
{
}

internal struct Buffer24Start
{
}

internal struct BufferCursor
{
}

internal struct BufferCursor2
{
}

internal struct BufferHandle
{
}

internal struct BufferHandle2
{
}

internal struct BufferHeader
{
}

internal struct BufferHeader2
{
}

internal struct BufferOf12
{
}

internal struct BufferOf56
{
}

internal struct BufferRef
{
}

internal struct BufferView
{
}

internal struct BufferView2
{
}

internal struct Builder
{
}

internal struct ByteBuffer
{
}

internal struct ByteCursor
{
}

internal struct BytePtrSlot
{
}

internal struct ByteRange
{
}

internal struct ByteRangeRef
{
}

internal struct ByteRef
{
}

internal struct ByteSet
{
}

internal struct ByteSink
{
}

internal struct ByteSink2
{
}

internal struct ByteSink3
{
}

internal struct ByteSpan
{
}

internal struct CameraSettings
{
}

internal struct CameraState
{
}

internal struct CellAllocator
{
}

internal struct CellList
{
}

internal struct CellPointers
{
}

internal struct CellStorageView
{
}

internal struct CenterD
{
}

internal struct CenterF
{
}

internal struct CenterH
{
}

internal struct ChainCore
{
}

internal struct ChainHandle
{
}

internal struct ChannelHeader
{
}

internal struct ChannelState
{
}

internal struct ChannelTail
{
}

internal struct CharHolder
{
}

internal struct CharPointerHolder
{
}

internal struct CharPtrRef
{
}

internal struct CharRef
{
}

internal struct Chunk
{
}

internal struct ChunkAllocator
{
}

internal struct ChunkBuffer
{
}

internal struct ChunkBufferGuard
{
}

internal struct ChunkList
{
}

internal struct ChunkPointers
{
}

internal struct ChunkStorageView
{
}

internal struct ColliderState
{
}

internal struct ColliderState2
{
}

internal struct ComponentA
{
}

internal struct ComponentB
{
}

internal struct ComponentBase
{
}

internal struct ComponentBaseB
{
}

internal struct ComponentC
{
}

internal struct ComponentD
{
}

internal struct Config
{
}

internal struct ConfigBlock
{
}

internal struct Container24
{
}

internal struct ContourBuffer
{
}

internal struct ControlPtr
{
}

internal struct CopyFlag
{
}

internal struct CountCursor
{
}

internal struct Counter
{
}

internal struct Counter2
{
}

internal struct CounterPair
{
}

internal struct CounterRef
{
}

internal struct CounterSlot
{
}

internal struct CounterValue
{
}

internal struct CountHeader
{
}

internal struct CountHeader2
{
}

internal struct CountRef
{
}

internal struct CountRef2
{
}

internal struct CountTag
{
}

internal struct Cursor
{
}

internal struct Cursor2
{
}

internal struct Cursor3
{
}

internal struct Cursor4
{
}

internal struct CursorBlock
{
}

internal struct CursorBuffer
{
}

internal struct CursorBufferGuard
{
}

internal struct CursorRef
{
}

internal struct CursorRef2
{
}

internal struct DataLink
{
}

internal struct DescriptorFacade
{
}

internal struct DisplaySettings
{
	/// <summary>
	/// Rgba declares no fields, and nesting it gives DisplaySettings no storage for it. A
	/// DisplaySettings value and a DisplaySettings.Rgba value are each one byte and are unrelated
	/// types with no conversion between them.
	/// </summary>
	internal struct Rgba
	{
	}
}

internal struct EffectState
{
}

internal struct EffectStore
{
}

internal struct Element
{
}

internal struct Element20
{
}

internal struct Element20Vector
{
}

internal struct Element48
{
}

internal struct Element48Vector
{
}

internal struct Element8
{
}

internal struct Element8Vector
{
}

internal struct ElementBuffer
{
}

internal struct ElementIterator
{
}

internal struct ElementList
{
}

internal struct ElementPtr
{
}

internal struct ElementRef
{
}

internal struct ElementStorage
{
}

internal struct Emitter
{
}

internal struct EmitterState
{
}

internal struct EmptyAllocator
{
}

internal struct EmptyHeader
{
}

internal struct EmptyHeader2
{
}

internal struct EmptyState
{
}

internal struct EmptyTag
{
}

internal struct Entry
{
}

internal struct Entry28
{
}

internal struct EntryAllocator3
{
}

internal struct EntryBuffer
{
}

internal struct EntryBuffer2
{
}

internal struct EntryCompare
{
}

internal struct EntryList
{
}

internal struct EntryList2
{
}

internal struct EntryList3
{
}

internal struct EntryPtr
{
}

internal struct EntryRecord
{
}

internal struct EntryRef
{
}

internal struct EntryRef2
{
}

internal struct EntryTable
{
}

internal struct ExtendedHeader
{
}

internal struct ExtendedRef
{
}

internal struct f4
{
	internal struct NestedA4
	{
	}
}

internal struct f7
{
}

internal struct Flag
{
}

internal struct FlagBlock
{
}

internal struct FlagByte
{
}

internal struct FlagListRecord
{
}

internal struct FlagPair
{
}

internal struct FloatAllocator
{
}

internal struct FloatAllocatorHost
{
}

internal struct FloatBlock
{
}

internal struct FloatCell
{
}

internal struct FloatCursor
{
}

internal struct FloatList
{
}

internal struct FloatPair2
{
}

internal struct FloatPairCursor
{
}

internal struct FloatRange
{
}

internal struct FloatRangeBuffer
{
}

internal struct FloatRangeView
{
}

internal struct FloatSpan
{
}

internal struct FnMap
{
}

internal struct FrameBuffer
{
}

internal struct FrameChannel
{
}

internal struct FrameContext
{
	internal struct ContextItem
	{
	}
}

internal struct FrameCursor
{
}

internal struct FrameItem
{
}

internal struct FrameRef
{
}

internal struct FrameTail
{
}

internal struct FwRef
{
}

internal struct GcHandleRef
{
}

internal struct Getter5
{
}

internal struct GpRef
{
}

internal struct GridSettings
{
}

internal struct Group
{
}

internal struct GroupList
{
}

internal struct GroupListInserter
{
}

internal struct GroupPointers
{
}

internal struct GuardBase
{
}

internal struct Handle
{
}

internal struct Handle2
{
}

internal struct Handle3
{
}

internal struct Handle6
{
}

internal struct Handle7
{
}

internal struct HandleBlock
{
}

internal struct HandleI
{
}

internal struct HandleK
{
}

internal struct HandleKey
{
}

internal struct HandleL
{
}

internal struct HandleRaw
{
}

internal struct Header
{
}

internal struct Header2
{
}

internal struct Header3
{
}

internal struct HeaderB
{
}

internal struct HeaderBlock
{
}

internal struct HeaderBlockView
{
}

internal struct HeaderCore
{
}

internal struct HeaderD
{
}

internal struct HeaderE
{
}

internal struct HeaderG
{
}

internal struct HeaderH
{
}

internal struct HeaderInit
{
}

internal struct HeaderPtr
{
}

internal struct HeaderRef
{
}

internal struct HeaderWithQe
{
}

internal struct HeapBuffer
{
}

internal struct HeapEntry
{
}

internal struct HeapHandle
{
}

internal struct HeapHandleBlock
{
}

internal struct HeapHandleView
{
}

internal struct HeapStorage
{
}

internal struct Holder
{
}

internal struct Holder11
{
}

internal struct Holder12
{
}

internal struct Holder14
{
}

internal struct Holder16
{
}

internal struct Holder18
{
}

internal struct Holder4
{
}

internal struct Holder7
{
}

internal struct Holder9
{
}

internal struct IdentityUg
{
}

internal struct IdentityUi
{
}

internal struct IndexCursor
{
}

internal struct IndexEntry
{
}

internal struct IndexHandle
{
}

internal struct IndexPair
{
}

internal struct IndexPointer
{
}

internal struct IndexRef
{
}

internal struct IndexSource
{
}

internal struct IndexSpan
{
}

internal struct IndexTriple
{
}

internal struct InitTag
{
}

internal struct Int2Allocator
{
}

internal struct Int2Slot
{
}

internal struct Int2Vector
{
}

internal struct IntCell
{
}

internal struct IntHandle
{
}

internal struct IntHolder
{
}

internal struct IntRangeHeader
{
}

internal struct IntRef
{
}

internal struct IntSlot
{
}

internal struct IntStorage
{
}

internal struct IntStorageHeader
{
}

internal struct IntTriple
{
}

internal struct IntTriple2
{
}

internal struct Item16
{
}

internal struct Item24
{
}

internal struct ItemAllocator
{
}

internal struct ItemAllocator2
{
}

internal struct ItemAllocatorBase
{
}

internal struct ItemAllocatorHost
{
}

internal struct ItemAllocatorHost2
{
}

internal struct ItemB
{
}

internal struct ItemBuffer
{
}

internal struct ItemC
{
}

internal struct ItemCore
{
}

internal struct ItemCursor
{
}

internal struct ItemD
{
}

internal struct ItemE
{
}

internal struct ItemH
{
}

internal struct ItemHeader
{
}

internal struct ItemI
{
}

internal struct ItemJ
{
}

internal struct ItemList
{
}

internal struct ItemList2
{
}

internal struct ItemNode
{
}

internal struct ItemNodeBlock
{
}

internal struct ItemNodeView
{
}

internal struct ItemPointers
{
}

internal struct ItemPool
{
}

internal struct ItemRange
{
}

internal struct ItemRangeBuffer
{
}

internal struct ItemRangeView
{
}

internal struct ItemRef
{
}

internal struct ItemRef2
{
}

internal struct ItemSpan
{
}

internal struct ItemStub
{
}

internal struct ItemVector
{
}

internal struct ItemVectorInserter
{
}

internal struct K6Header
{
}

internal struct KeyRef
{
}

internal struct KeyRef2
{
}

internal struct KeyRef22
{
}

internal struct KeyTag
{
}

internal struct KeyWrap
{
}

internal struct KvHandle
{
}

internal struct Layout16
{
}

internal struct LayoutPair
{
}

internal struct LightSettings
{
}

internal struct Link
{
}

internal struct Linkable
{
}

internal struct LinkHandle
{
}

internal struct LinkHandle2
{
}

internal struct LinkPtr
{
}

internal struct LinkRange
{
}

internal struct LinkRangeHeader
{
}

internal struct LinkRangeHolder
{
}

internal struct LinkRef
{
}

internal struct LinkRef2
{
}

internal struct LinkTable
{
}

internal struct ListBlockA
{
}

internal struct ListBlockB
{
}

internal struct ListBlockC
{
}

internal struct ListBlockD
{
}

internal struct ListBlockE
{
}

internal struct ListBuffer
{
}

internal struct ListCore
{
}

internal struct ListCursor
{
}

internal struct ListCursor2
{
}

internal struct ListCursorB
{
}

internal struct ListCursorC
{
}

internal struct ListCursorD
{
}

internal struct ListCursorE
{
}

internal struct Listener
{
}

internal struct ListEntry
{
}

internal struct ListHandle
{
}

internal struct ListHandle2
{
}

internal struct ListHandle3
{
}

internal struct ListHandleBlock
{
}

internal struct ListHandleView
{
}

internal struct ListHeader
{
}

internal struct ListHeader2
{
}

internal struct ListHeaderA
{
}

internal struct ListHeaderB
{
}

internal struct ListHeaderBlock
{
}

internal struct ListHeaderC
{
}

internal struct ListHeaderD
{
}

internal struct ListHeaderView
{
}

internal struct ListHolderA
{
}

internal struct ListLink
{
}

internal struct ListNode
{
}

internal struct ListRange
{
}

internal struct ListRef
{
}

internal struct ListView
{
}

internal struct LocaleInfo
{
}

internal struct MapAllocatorBase
{
}

internal struct MapCore
{
}

internal struct MapCursor
{
}

internal struct MapEntry
{
}

internal struct MapHandle
{
}

internal struct MapHead
{
}

internal struct MapNode
{
}

internal struct MapNodeAllocator
{
}

internal struct MapNodeGuard
{
}

internal struct MapNodeHolder
{
}

internal struct MapNodeStorage
{
}

internal struct MapRef
{
}

internal struct MapRef2
{
}

internal struct MapStorage
{
}

internal struct MapTable
{
}

internal struct MapView
{
}

internal struct MapViewHandle
{
}

internal struct MarkerA
{
}

internal struct MarkerB
{
}

internal struct MaterialPart
{
}

internal struct MaterialRef
{
}

internal struct Matrix
{
}

internal struct Matrix16Init
{
}

internal struct Matrix4
{
}

internal struct Matrix42
{
}

internal struct Matrix4Pair
{
}

internal struct MatrixResult
{
}

internal struct MemoryBlock
{
}

internal struct MemoryBlockRef
{
}

internal struct MeshPart
{
}

internal struct ModuleInfo
{
}

internal struct ModuleState
{
}

internal struct NameBuffer
{
}

internal struct NativeBuffer
{
}

internal struct NativeCellList
{
}

internal struct NativeCounterA
{
}

internal struct NativeCounterD
{
}

internal struct NativeEntry
{
}

internal struct NativeEntryBlock
{
}

internal struct NativeEntryBlockB
{
}

internal struct NativeEntryList
{
}

internal struct NativeEntryListView
{
}

internal struct NativeEntryView
{
}

/// <summary>
/// NativeGuid has no fields and no conversion to or from System.Guid. Its sizeof is 1 where
/// System.Guid's is 16, so the two cannot stand in for each other in a cast, an array stride or a
/// pointer step.
/// </summary>
internal struct NativeGuid
{
}

internal struct NativeIndexBlock
{
}

internal struct NativeIndexItem
{
}

internal struct NativeIndexListView
{
}

internal struct NativeIndexView
{
}

internal struct NativeItem
{
}

internal struct NativeItemView
{
}

internal struct NativeListAllocator
{
}

internal struct NativeListInit
{
}

internal struct NativeMapInit
{
}

internal struct NativeObject
{
}

internal struct NativeQueueInit
{
}

internal struct NativeRecord
{
}

internal struct NativeRecordBlock
{
}

internal struct NativeRecordBlockB
{
}

internal struct NativeRecordList
{
}

internal struct NativeRecordListView
{
}

internal struct NativeRecordView
{
}

internal struct NativeRef
{
}

internal struct NativeSetInit
{
}

internal struct NativeSlotBlock
{
}

internal struct NativeSlotView
{
}

internal struct NativeStoreBlock
{
}

internal struct NativeStoreBlockB
{
}

internal struct NativeStoreViewB
{
}

internal struct Node12
{
}

internal struct Node12Slot
{
}

internal struct NodeBuffer
{
}

internal struct NodeBuffer2
{
}

internal struct NodeCursor
{
}

internal struct NodeHandle
{
}

internal struct NodeHandle2
{
}

internal struct NodeHandleBase
{
}

internal struct NodeListBuffer
{
}

internal struct NodeRange
{
}

internal struct NodeRef
{
}

internal struct NodeRef2
{
}

internal struct NodeRef3
{
}

/// <summary>
/// NullableEntry is a struct, so a variable of this type is never null whatever its name suggests.
/// Representing absence needs NullableEntry? or a pointer, and comparing a plain NullableEntry to
/// null is always false.
/// </summary>
internal struct NullableEntry
{
}

internal struct NullableRef
{
}

internal struct NullableSlot
{
}

internal struct NullCheckFlagA
{
}

internal struct NullCheckFlagB
{
}

internal struct NullCheckHandle
{
}

internal struct NullCheckTypeT
{
}

internal struct NullCheckTypeU
{
}

internal struct NullCheckTypeV
{
}

internal struct NullCheckTypeW
{
}

internal struct NullCheckTypeZ
{
}

internal struct NullSource
{
}

internal struct ObjectAllocator
{
}

internal struct ObjectArray
{
}

internal struct ObjectArrayRef
{
}

internal struct ObjectCursor
{
}

internal struct ObjectCursorAlt
{
}

internal struct ObjectLink
{
}

internal struct ObjectList
{
}

internal struct ObjectRange
{
}

internal struct Observer
{
}

internal struct OptionNodeA
{
}

internal struct OptionNodeB
{
}

internal struct OptionNodeC
{
}

internal struct OptionNodeD
{
}

internal struct OptionNodeE
{
}

internal struct OptionNodeF
{
}

internal struct ow
{
}

internal struct OwnerHandle
{
}

internal struct OwnerRef
{
}

internal struct ox
{
}

internal struct PageHandle
{
}

internal struct PageRef
{
}

internal struct Pair24
{
}

internal struct Pair242
{
}

internal struct Pair28
{
}

internal struct PairAllocator
{
}

internal struct PairCursor
{
}

internal struct PairData
{
}

internal struct PairHeader
{
}

internal struct PairItem
{
}

internal struct PairList
{
}

internal struct PairRange
{
}

internal struct PairSlot
{
}

internal struct PairStorage
{
}

internal struct PairStorageHolder
{
}

internal struct PairValue
{
}

internal struct PairVector
{
}

internal struct ParticleState
{
}

internal struct ParticleState2
{
}

internal struct ParticleSystemState
{
}

internal struct PhysicsState
{
}

internal struct PhysicsState2
{
}

internal struct Placement
{
}

internal struct Point3
{
}

internal struct Pointer
{
}

internal struct Pointer8
{
}

internal struct PointerArrayRef
{
}

internal struct PointerBlock2
{
}

internal struct PointerCollection
{
}

internal struct PointerOut
{
}

internal struct PointerRange
{
}

internal struct PointerRangeHeader
{
}

internal struct PointerRangeHolder
{
}

internal struct PointerSlot
{
}

internal struct PointerStorage
{
}

internal struct PointerTriple
{
}

internal struct PointList
{
}

internal struct PointListA
{
}

internal struct PointListB
{
}

internal struct PointListC
{
}

internal struct PointListD
{
}

internal struct PointListE
{
}

internal struct PointListF
{
}

internal struct PointRecord
{
}

internal struct PointTreePair
{
}

internal struct Quad
{
}

internal struct QueueEntry
{
}

internal struct QueueHandle
{
}

internal struct QueueHandle2
{
}

internal struct QueueHandleBlock
{
}

internal struct QueueHandleView
{
}

internal struct QueueHeader
{
}

internal struct QueueHeaderBlock
{
}

internal struct QueueHeaderView
{
}

internal struct Range16
{
}

internal struct Range16Writer
{
}

internal struct Range48Writer
{
}

internal struct Range8Marker
{
}

internal struct RangeBuffer
{
}

internal struct RangeBuffer2
{
}

internal struct RangeBufferGuard
{
}

internal struct RangeCursor
{
}

internal struct RangeDefaults
{
}

internal struct RawPointer
{
}

internal struct RawVector
{
}

internal struct ReadBuffer
{
}

internal struct Record16
{
}

internal struct Record24
{
}

internal struct Record242
{
}

internal struct Record28
{
}

internal struct Record48
{
}

internal struct Record64
{
}

internal struct RecordAllocator
{
}

internal struct RecordCell
{
}

internal struct RecordCursor
{
}

internal struct RecordCursor2
{
}

internal struct RecordCursor3
{
}

internal struct RecordCursor4
{
}

internal struct RecordHeader
{
}

internal struct RecordItem
{
}

internal struct RecordList
{
}

internal struct RecordRange
{
}

internal struct RecordRange2
{
}

internal struct RecordSpan
{
}

internal struct RecordTable
{
}

internal struct RefList
{
}

internal struct RefSlot
{
}

internal struct RefStack
{
}

internal struct RenderDefaults
{
}

internal struct RenderLimits
{
}

internal struct RenderOptions
{
}

internal struct RenderState
{
}

internal struct RenderState2
{
}

internal struct RenderStateFull
{
}

internal struct RenderSubState
{
}

internal struct ResultRef
{
}

internal struct RootRef
{
}

internal struct SceneState
{
}

internal struct SegmentCursor
{
}

internal struct Sentinel
{
}

internal struct SeptBlockView
{
}

internal struct SetEntry
{
}

internal struct SetHandle
{
}

internal struct SetLinkRef
{
}

internal struct SetNode
{
}

internal struct SetRef
{
}

internal struct SetRef2
{
}

internal struct Settings
{
}

internal struct SettingsBlockA
{
}

internal struct SettingsBlockB
{
}

internal struct SettingsBlockC
{
}

internal struct ShadowSettings
{
}

internal struct Shape
{
}

internal struct ShortAllocator
{
}

internal struct ShortRef
{
}

internal struct Sink
{
}

internal struct SizedBuffer
{
}

internal struct Slot
{
}

internal struct SlotAllocator
{
}

internal struct SlotBuffer
{
}

internal struct SlotBufferGuard
{
}

internal struct SlotContainer
{
}

internal struct SlotCursor
{
}

internal struct SlotHolder
{
}

internal struct SlotList
{
}

internal struct SlotListInserter
{
}

internal struct SlotPointer
{
}

internal struct SlotPointers
{
}

internal struct SlotRef
{
}

internal struct SlotStorageRaw
{
}

internal struct SlotStorageView
{
}

internal struct SlotVector
{
}

internal struct SortKey
{
}

internal struct Span
{
}

internal struct SpanHandle
{
}

internal struct SpanHeader
{
}

internal struct SpriteState
{
}

internal struct StackEntry
{
}

internal struct StatsState
{
}

internal struct StorageGuard
{
}

internal struct StorageHandle
{
}

internal struct StoragePointers
{
}

internal struct StorageRange
{
}

internal struct StorageSlot
{
}

internal struct StorageSource
{
}

internal struct StreamHandle
{
}

internal struct StreamRef
{
}

internal struct StringBuffer
{
}

internal struct StringBuffer2
{
}

internal struct StringHeader
{
	internal struct NestedA3
	{
	}
}

internal struct SubDataB
{
}

internal struct TableHandle
{
}

internal struct TableHeader
{
}

internal struct TableRef
{
}

internal struct TableSlot
{
}

internal struct TableView
{
}

internal struct Tag20Base
{
}

internal struct Tag48Base
{
}

internal struct TagA
{
}

internal struct TagBlock8
{
}

internal struct TaggedTreePoints
{
}

internal struct TagHeader20
{
}

internal struct TagHeader48
{
}

internal struct Tally
{
}

internal struct TargetRef
{
}

internal struct TextureRef
{
}

internal struct ThreadInfo
{
}

internal struct ToggleBlock
{
}

internal struct TokenC
{
}

internal struct TokenD
{
}

internal struct Transform
{
}

internal struct TransformAllocator
{
}

internal struct TransformBlock
{
}

internal struct TransformCursor
{
}

internal struct TransformData
{
}

internal struct TransformPair
{
}

internal struct TransformPairRecord
{
	/// <summary>
	/// TransformPairRecord.Item and WallAnalysisInput.Item share a simple name but are separate
	/// types. Code outside either enclosing struct must qualify the name, and one cannot be passed
	/// where the other is expected.
	/// </summary>
	internal struct Item
	{
	}
}

internal struct TransformState
{
}

internal struct TransformStorage
{
}

internal struct TransformStorageHolder
{
}

internal struct TransformVector
{
}

internal struct TreeBuffer
{
}

internal struct TreeHeadRef
{
}

internal struct TreeLinkRef
{
}

internal struct TreeListA
{
}

internal struct TreeListB
{
}

internal struct TreeNodeRef
{
}

internal struct TreePointsA
{
}

internal struct TreePointsB
{
}

internal struct TreePointsC
{
}

internal struct TreeRef
{
}

internal struct TreeRef2
{
}

internal struct Triple
{
}

internal struct TripleBlockView
{
}

internal struct TripleBuffer
{
}

internal struct TripleBufferGuard
{
}

internal struct TripleHandle
{
}

internal struct TripleHandleGuard
{
}

internal struct u0
{
}

internal struct u1
{
}

internal struct u3
{
}

internal struct u4
{
}

internal struct u5
{
}

internal struct u6
{
}

internal struct u7
{
}

internal struct u8
{
}

internal struct UintList
{
}

internal struct ul
{
}

internal struct uu
{
}

internal struct uv
{
}

internal struct ux
{
}

internal struct uz
{
}

internal struct v3
{
}

internal struct StringTreeIterator
{
}

internal struct StringTreeEntry
{
}

internal struct StringTree
{
}

internal struct StringTree2
{
}

internal struct ValueCursor
{
}

internal struct ValueHolder
{
}

internal struct ValueHolder2
{
}

internal struct ValueIterator
{
}

internal struct ValueList
{
}

internal struct ValuePtr
{
}

internal struct ValueRef
{
}

internal struct ValueRef2
{
}

internal struct ElementRangeGuard
{
}

internal struct Vec2
{
}

internal struct Vector
{
}

internal struct Vector32
{
}

internal struct Vector33
{
}

internal struct Vector34
{
}

internal struct Vector34Inserter
{
}

internal struct Vector3f
{
}

internal struct Vector4Ref
{
}

internal struct VectorBuffer
{
	internal struct Vector3Value
	{
	}
	internal struct VertexRecord
	{
	}
}

internal struct VectorFacade
{
}

internal struct VectorHeader
{
}

internal struct VectorHeader2
{
}

internal struct VectorHeaderSource
{
}

internal struct VectorPointers
{
}

internal struct VertexBlock
{
}

internal struct vf
{
}

internal struct StringTreeIterator2
{
}

internal struct vh
{
}

internal struct vi
{
}

internal struct ViewHandle2
{
}

internal struct vj
{
}

internal struct vk
{
}

internal struct vl
{
}

internal struct vm
{
}

internal struct vn
{
}

internal struct vo
{
}

internal struct vp
{
}

internal struct vq
{
}

internal struct vr
{
}

internal struct StringTreeNode
{
}

partial struct WallAnalysisInput
{
	/// <summary>
	/// WallAnalysisInput carries no accessibility modifier, which for a top-level type means
	/// internal, the same visibility the other structs here state outright. Its nested Item
	/// declares internal explicitly.
	/// </summary>
	internal struct Item
	{
	}
	/// <summary>
	/// WallAnalysisInput.a and ItemFloatPairRecord.a are distinct types despite the shared name, so
	/// each must be qualified by its enclosing struct.
	/// </summary>
	internal struct a
	{
	}
}

internal struct StringTreeNodeAllocator
{
}

internal struct StringTreeBase
{
}

internal struct StringTreeAllocatorHolder
{
}

internal struct StringTreeNodeHolder
{
}

internal struct WeightedTree
{
}

internal struct StringTreeIterator3
{
}

internal struct StringTreeAllocator
{
}

internal struct wk
{
}

internal struct wl
{
}

internal struct wm
{
}

internal struct wn
{
}

internal struct Wrapper
{
}

internal struct Writer12
{
}

internal struct Writer40
{
}

/// <summary>
/// Zeroed has no fields, so ValueType.Equals on any two Zeroed values returns true. Copying one,
/// boxing it or taking default(Zeroed) all give an indistinguishable value, and its sizeof is 1.
/// </summary>
internal struct Zeroed
{
}
