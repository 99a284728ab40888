unsafe internal partial class Module1
{
	/// <summary>
	/// The slot's first 32-bit word holds a node address, and the block returned is that node plus
	/// 16, where its payload starts. Pointers are stored as 32-bit int words throughout, so these
	/// layouts hold only where addresses fit in 32 bits. For example, a slot word of 0x1000 gives a
	/// block at 0x1010.
	/// </summary>
	internal static unsafe BlockRef3* GetSlotBlock ( SlotRef* slot )
	{
		return (BlockRef3*)(*(int*)slot + 16);
	}

	/// <summary>
	/// Only the slot's first word is written, with the node address. The slot pointer is returned
	/// so calls can be chained.
	/// </summary>
	internal static unsafe SlotRef* SetSlotValue ( SlotRef* slot , ValuePtr* value , LinkPtr* link )
	{
		*(int*)slot = (int)value;
		return slot;
	}

	/// <summary>
	/// This is only a reinterpretation of the same address. The link view reads the same first
	/// word, the head-node pointer, that the root view holds.
	/// </summary>
	internal static unsafe LinkPtr* AsLinkPtr ( RootRef* root )
	{
		return (LinkPtr*)root;
	}

	internal static unsafe Header3* AsHeader ( RootRef* root )
	{
		return (Header3*)root;
	}

	/// <summary>
	/// The result depends only on value. The key buffer of a node starts 16 bytes in, the same
	/// payload offset that GetSlotBlock and TreeBlock add.
	/// </summary>
	internal static unsafe CharBuffer2* NodeHandleAt ( NodeRef2* node , ValuePtr* value )
	{
		return (CharBuffer2*)((nint)value + 16);
	}

	/// <summary>
	/// The slot receives the lower-bound node for key from FindInsertPoint. When every key in the
	/// tree is less than the search key, the slot holds the head node, which is the not-found
	/// marker.
	/// </summary>
	internal static unsafe SlotRef* StoreNodeHandle ( NodeRef2* node , SlotRef* slot , CharBuffer2* key )
	{
		*(int*)slot = (int)Module1.FindInsertPoint(node, key);
		return slot;
	}

	/// <summary>
	/// Both words are zeroed first, the head pointer at 0 and the count at 4 that MapSizeField
	/// reads. The count therefore starts at zero and the head word is defined before
	/// AllocateHeadNode receives the object. The new head is then stored at offset 0.
	/// </summary>
	internal static unsafe MapRef2* ResetMap ( MapRef2* map )
	{
		*(int*)map = 0;
		*(int*)((nint)map + 4) = 0;
		*(int*)map = (int)Module1.AllocateHeadNode((RootRef*)map);
		return map;
	}

	/// <summary>
	/// This is another reinterpretation with no copy. The set, its link view and its header all
	/// begin at the same head-pointer word.
	/// </summary>
	internal static unsafe SetLinkRef* SetLinkRoot ( SetRef2* set )
	{
		return (SetLinkRef*)set;
	}

	internal static unsafe Header3* SetHeader ( SetRef2* set )
	{
		return (Header3*)set;
	}

	internal static unsafe LinkPtr* SetLinkPtr ( SetLinkRef* link )
	{
		return (LinkPtr*)link;
	}

	/// <summary>
	/// This does the same arithmetic as GetSlotBlock: the node address from the first word, plus
	/// the 16-byte payload offset.
	/// </summary>
	internal static unsafe BlockRef3* TreeBlock ( TreeRef2* tree )
	{
		return (BlockRef3*)(*(int*)tree + 16);
	}

	/// <summary>
	/// Like SetSlotValue, only the first word is replaced. The tree is returned for chaining.
	/// </summary>
	internal static unsafe TreeRef2* SetTreeRoot ( TreeRef2* tree , ValuePtr* value , LinkPtr* link )
	{
		*(int*)tree = (int)value;
		return tree;
	}

	internal static unsafe CharBuffer2* NodeHandleFromBlock ( NodeRef2* node , BlockRef3* block )
	{
		return (CharBuffer2*)block;
	}

	/// <summary>
	/// The steps match ResetMap: clear the head and count words, then store a newly allocated head
	/// node at offset 0.
	/// </summary>
	internal static unsafe NodeRef2* ResetNode ( NodeRef2* node , Header3* header )
	{
		*(int*)node = 0;
		*(int*)((nint)node + 4) = 0;
		*(int*)node = (int)Module1.AllocateHeadNode((RootRef*)node);
		return node;
	}

	internal static unsafe TreeLinkRef* SetTreeLink ( TreeLinkRef* link , ValuePtr* value , LinkPtr* next )
	{
		*(int*)link = (int)value;
		return link;
	}

	/// <summary>
	/// The head node stored at offset 0 is handed to ReleaseNodes, which frees one 44-byte block.
	/// The root's word is not cleared afterwards, so the root still holds the old address and must
	/// go through InitRoot or ResetRoot before further use.
	/// </summary>
	internal static unsafe void ReleaseRoot ( RootRef* root )
	{
		Module1.ReleaseNodes((TreeHeadRef*)root, (ValuePtr*)(*(int*)root));
	}

	/// <summary>
	/// The steps match ResetMap and ResetNode, so the three setup paths leave the same layout:
	/// count 0 at offset 4 and a fresh head at offset 0.
	/// </summary>
	internal static unsafe RootRef* InitRoot ( RootRef* root , Header3* header )
	{
		*(int*)root = 0;
		*(int*)((nint)root + 4) = 0;
		*(int*)root = (int)Module1.AllocateHeadNode(root);
		return root;
	}

	/// <summary>
	/// Nothing is written to root here. The given node is passed to ReleaseNodes and freed as one
	/// 44-byte block.
	/// </summary>
	internal static unsafe void SetRootValue ( RootRef* root , ValuePtr* value )
	{
		Module1.ReleaseNodes((TreeHeadRef*)root, value);
	}

	/// <summary>
	/// Only offset 0 is overwritten with a freshly allocated head. The count at offset 4 keeps its
	/// value, and the previous head is not freed here, which is why ReleaseRoot comes before this
	/// call when a root is rebuilt.
	/// </summary>
	internal static unsafe void ResetRoot ( RootRef* root )
	{
		*(int*)root = (int)Module1.AllocateHeadNode(root);
	}

	/// <summary>
	/// The result is built in two steps. The first flag is 1 when the two head words match, and the
	/// outer test inverts it.
	/// </summary>
	internal static unsafe bool SameTreeRoot ( TreeRef2* left , TreeRef2* right )
	{
		// Returns true when the two roots differ, so this is an inequality test despite the name.
		return ((byte)((byte)((*(int*)left == *(int*)right) ? 1 : 0) == 0 ? 1 : 0)) != 0;
	}

	/// <summary>
	/// The returned pointer is the node address stored in the link, viewed as its word at offset 0.
	/// FindInsertPoint follows that word when it walks left.
	/// </summary>
	internal static unsafe ValuePtr** LinkValuePtr ( LinkPtr* link )
	{
		return (ValuePtr**)(*(int*)link);
	}

	internal static unsafe TreeHeadRef* AsTreeHead ( RootRef* root )
	{
		return (TreeHeadRef*)root;
	}

	internal static unsafe TreeHeadRef* AsTreeHeadFromLink ( SetLinkRef* link )
	{
		return (TreeHeadRef*)link;
	}

	/// <summary>
	/// The tree is handed to EraseTreeLink as a link view of the same address and returned for
	/// chaining.
	/// </summary>
	internal static unsafe TreeRef2* ClearTree ( TreeRef2* tree )
	{
		Module1.EraseTreeLink((TreeLinkRef*)tree);
		return tree;
	}

	/// <summary>
	/// Offset 8 of a node is the word FindInsertPoint follows when the node's key is less than the
	/// search key.
	/// </summary>
	internal static unsafe ValuePtr** LinkRightPtr ( LinkPtr* link )
	{
		return (ValuePtr**)(*(int*)link + 8);
	}

	/// <summary>
	/// Offset 4 of the head node is the root that FindInsertPoint starts its descent from.
	/// </summary>
	internal static unsafe ValuePtr** LinkLeftPtr ( LinkPtr* link )
	{
		return (ValuePtr**)(*(int*)link + 4);
	}

	internal static unsafe ValuePtr* AllocateNodes ( TreeHeadRef* head , uint count )
	{
		// Node storage is 44 bytes per entry. A count above 97612893 would overflow the 32-bit
		// size (97612893 * 44 = 4294967292, the largest multiple of 44 that fits), so the size is
		// pinned to uint.MaxValue and the large-block allocator gets a request it cannot satisfy.
		uint size = count * 44u;
		if (97612893u < count)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096u)
		{
			if (size != 0u)
			{
				return (ValuePtr*)Module1.AllocateBytes(size);
			}
			// A zero count allocates nothing and returns null, so callers must accept a null block
			// for an empty request.
			return null;
		}
		// Requests of 4096 bytes or more, and the saturated size, go to AllocateAligned. For
		// example, count 93 gives 4092 bytes and uses AllocateBytes, while count 94 gives 4136 and
		// takes this path.
		return (ValuePtr*)Module1.AllocateAligned(size);
	}

	internal static unsafe bool RangeIsEmpty ( BlockEntry* entry )
	{
		// An empty range means the begin and end pointers at offsets 28 and 32 are equal.
		return ((byte)(((*(int*)((nint)entry + 28)) == (*(int*)((nint)entry + 28 + 4))) ? 1 : 0)) != 0;
	}

	internal static unsafe LinkPtr* LinkSelf ( LinkPtr* link )
	{
		return link;
	}

	internal static unsafe BlockRef3* BlockSelf ( BlockRef3* block )
	{
		return block;
	}

	internal static unsafe ValuePtr* FindInsertPoint ( NodeRef2* node , CharBuffer2* key )
	{
		ValuePtr* current;
		// Standard lower-bound walk over a red-black-style tree. The head node's field at offset 4
		// holds the root, and the byte at offset 13 is set on the sentinel head, which ends the
		// descent.
		ValuePtr* result = (ValuePtr*)(*(int*)node);
		current = (ValuePtr*)(*(int*)((nint)result + 4));
		// The descent runs only when the root is not flagged at offset 13. When the head's root
		// word already leads to a flagged node, the loop is skipped and the head is returned as
		// the not-found result.
		if (*(sbyte*)((nint)current + 13) == 0)
		{
			do
			{
				// When the node key is less than the search key, the walk moves right (offset 8).
				// Otherwise that node is the best match so far and the walk moves left (offset 0).
				// The result is the first node not less than the key, or the head if there is
				// none.
				if (((byte)((Module1.CompareBuffers((CharBuffer2*)((nint)current + 16), key) < 0) ? 1 : 0)) != 0)
				{
					current = (ValuePtr*)(*(int*)((nint)current + 8));
				}
				else
				{
					result = current;
					current = (ValuePtr*)(*(int*)current);
				}
			}
			while (*(sbyte*)((nint)current + 13) == 0);
		}
		// For keys "b", "d" and "f" with "d" at the root, a search for "e" runs like this. "d" is
		// less, so the walk goes right to "f". "f" is not less, so it becomes the result and the
		// walk goes left to the sentinel, returning "f". An equal key is not less, so an exact
		// match is returned.
		return result;
	}

	/// <summary>
	/// The lookup result is written into handle by LookupNode, and the same handle is returned so
	/// the caller can use it directly.
	/// </summary>
	internal static unsafe MapViewHandle* CopyNodeHandleV8 ( MapView* view , MapViewHandle* handle , CharBuffer2* key )
	{
		Module1.LookupNode(view, handle, key);
		return handle;
	}

	internal static unsafe MapHandle* CopyNodeHandleMap ( MapRef2* map , MapHandle* handle , CharBuffer2* key )
	{
		Module1.LookupNode(map, handle, key);
		return handle;
	}

	internal static unsafe CharBuffer2* BlockKey ( BlockRef3* block )
	{
		return (CharBuffer2*)block;
	}

	/// <summary>
	/// Unlike ResetMap, this clears the head and count words but allocates no head node. The set
	/// keeps a null head until another step stores one.
	/// </summary>
	internal static unsafe SetRef2* ResetSetFromHeader ( SetRef2* set , Allocator3 allocator , Header3* header , InitTag* tag )
	{
		*(int*)set = 0;
		*(int*)((nint)set + 4) = 0;
		return set;
	}

	/// <summary>
	/// Exactly one block is freed here. The head argument does not change the size, so the 44 given
	/// here and the 44-byte stride in AllocateNodes must change together.
	/// </summary>
	internal static unsafe void ReleaseNodes ( TreeHeadRef* head , ValuePtr* node )
	{
		// 0x2c (44) must match the per-node size used by AllocateNodes, or the free will not match
		// the allocation.
		Module1.FreeMemory((void*)node, (uint)0x2c);
	}

	internal static unsafe ValuePtr** ValueSelf ( ValuePtr** value )
	{
		return value;
	}

	/// <summary>
	/// Only the pointer word is copied. Target and source then refer to the same node, and no node
	/// is duplicated.
	/// </summary>
	internal static unsafe void CopyValuePtr ( TreeHeadRef* head , ValuePtr** target , ValuePtr** source )
	{
		*(int*)target = *(int*)source;
	}

	internal static unsafe LinkPtr* RootAsLink ( RootRef* root )
	{
		return (LinkPtr*)root;
	}

	/// <summary>
	/// The ordering is strict, so equal buffers return false. This matches the test FindInsertPoint
	/// uses to move right.
	/// </summary>
	internal static unsafe bool NodeLessThan ( NodeRef2* node , CharBuffer2* left , CharBuffer2* right )
	{
		return ((byte)((Module1.CompareBuffers(left, right) < 0) ? 1 : 0)) != 0;
	}

	internal static unsafe SetLinkRef* SetAsLink ( SetRef2* set )
	{
		return (SetLinkRef*)set;
	}

	internal static unsafe LinkPtr* LinkAsPtr ( SetLinkRef* link )
	{
		return (LinkPtr*)link;
	}

	internal static unsafe Header3* RootAsHeader ( RootRef* root )
	{
		return (Header3*)root;
	}

	internal static unsafe Header3* SetAsHeader ( SetRef2* set )
	{
		return (Header3*)set;
	}

	/// <summary>
	/// The head and count words are zeroed without any allocation, which gives the same empty
	/// layout as ResetSetFromHeader.
	/// </summary>
	internal static unsafe SetLinkRef* ResetLink ( SetLinkRef* link , InitTag tag )
	{
		*(int*)link = 0;
		*(int*)((nint)link + 4) = 0;
		return link;
	}

	internal static unsafe void ReleaseValueSlot ( TreeHeadRef* head , ValuePtr** slot )
	{

	}

	internal static unsafe ValuePtr** SelfValueSlot ( ValuePtr** slot )
	{
		return slot;
	}

	/// <summary>
	/// This clears the same two words as ResetLink: the head pointer and the count.
	/// </summary>
	internal static unsafe LinkPtr* ResetLinkPtr ( LinkPtr* link )
	{
		*(int*)link = 0;
		*(int*)((nint)link + 4) = 0;
		return link;
	}

	internal static unsafe TreeHeadRef* TreeHeadSelf ( TreeHeadRef* head )
	{
		return head;
	}

	internal static unsafe MapCursor* BuildMapEntry ( MapTable* table , MapCursor* result , MapNodeGuard guard , Cursor3* cursor , RefSlot* slot , NativeToken* token )
	{
		// The node is created, using cursor, slot and token, before it is linked in. InsertMapNode
		// then receives both the node and its payload address, and result is returned for
		// chaining.
		MapNode* node = Module1.CreateMapNode((MapNodeAllocator*)table, cursor, slot, token);
		// The entry payload sits 16 bytes into each map node, past the link fields.
		Module1.InsertMapNode(table, result, guard, (MapEntry*)((nint)node + 16), node);
		return result;
	}

	internal static unsafe SlotRef* BuildTreeEntry ( NodeRef2* tree , SlotRef* result , TreeRef2 position , Cursor3* cursor , RefSlot* slot , NativeToken* token )
	{
		// The node is created through the tree's root view first. It is then passed to
		// InsertTreeNode together with position, which is passed by value, and with the payload
		// address.
		ValuePtr* node = Module1.CreateTreeNode((RootRef*)tree, cursor, slot, token);
		// Tree node payloads also start at offset 16, the same offset GetSlotBlock and TreeBlock
		// add.
		Module1.InsertTreeNode(tree, result, position, (BlockRef3*)((nint)node + 16), node);
		return result;
	}

	internal static unsafe MapCursor* MapSelf ( MapCursor* cursor )
	{
		return cursor;
	}

	internal static unsafe MapCursor* MapSelfAlt ( MapCursor* cursor )
	{
		return cursor;
	}

	internal static unsafe SlotRef* SlotSelf ( SlotRef* slot )
	{
		return slot;
	}

	internal static unsafe SlotRef* SlotSelfAlt ( SlotRef* slot )
	{
		return slot;
	}

	internal static unsafe MapNodeGuard* ResetVg ( MapNodeGuard* guard )
	{
		// The guard is released through ReleaseNodeHolder, viewed as a holder at the same address.
		Module1.ReleaseNodeHolder((MapNodeHolder*)guard);
		return guard;
	}

	/// <summary>
	/// Unlike ResetVg, this only zeroes the pointer word. Whatever the word pointed at is not
	/// released here.
	/// </summary>
	internal static unsafe MapNodeGuard* ClearVg ( MapNodeGuard* guard )
	{
		*(int*)guard = 0;
		return guard;
	}

	internal static unsafe void LinkWa ( MapNodeAllocator* allocator , MapNode* node )
	{
		// The node is returned through ReleaseMapNode, with the allocator viewed as node storage
		// at the same address.
		Module1.ReleaseMapNode((MapNodeStorage*)allocator, node);
	}

	internal static unsafe uint MapSizeField ( MapTable* table )
	{
		// The count is the word at offset 4, the same word ResetMap and ResetNode zero before
		// allocating a head.
		return (uint)(*(int*)((nint)table + 4));
	}

	internal static unsafe TreeRef2* ResetTree ( TreeRef2* tree )
	{
		// ResetTree frees through FreeTreeLink, while ClearTreeRoot below only zeroes the first
		// word without freeing.
		Module1.FreeTreeLink((TreeLinkRef*)tree);
		return tree;
	}

	internal static unsafe TreeRef2* ClearTreeRoot ( TreeRef2* tree )
	{
		*(int*)tree = 0;
		return tree;
	}

	internal static unsafe void SetRootLink ( RootRef* root , ValuePtr* value )
	{
		Module1.ReleaseNodes((TreeHeadRef*)root, value);
	}

	/// <summary>
	/// This reads the same offset-4 count word as MapSizeField, through the node view.
	/// </summary>
	internal static unsafe uint NodeSizeField ( NodeRef2* node )
	{
		return (uint)(*(int*)((nint)node + 4));
	}

	internal static unsafe MapNodeHolder* ClearWf ( MapNodeHolder* holder )
	{
		*(int*)holder = 0;
		return holder;
	}

	internal static unsafe TreeLinkRef* ClearTreeLink ( TreeLinkRef* link )
	{
		*(int*)link = 0;
		return link;
	}

	internal static unsafe MapEntry* EntrySelf ( MapEntry* entry )
	{
		return entry;
	}

	internal static unsafe BlockRef3* BlockSelfAlt ( BlockRef3* block )
	{
		return block;
	}

	internal static unsafe MapCursor* ResetMapWf ( MapCursor* cursor )
	{
		Module1.ReleaseNodeHolder((MapNodeHolder*)cursor);
		return cursor;
	}

	internal static unsafe uint MapMaxCount ( MapTable* table )
	{
		// The four MaxCount helpers for maps, nodes, storage and tree heads all return 97612893,
		// the 44-byte node limit in AllocateNodes. Any change to the node size has to update all
		// of them together.
		return (uint)97612893;
	}

	internal static unsafe SlotRef* ResetSlot ( SlotRef* slot )
	{
		// The step is the same as ResetTree, for a slot view of the same address.
		Module1.FreeTreeLink((TreeLinkRef*)slot);
		return slot;
	}

	internal static unsafe uint NodeMaxCount ( NodeRef2* node )
	{
		return (uint)97612893;
	}

	internal static unsafe uint WgMaxCount ( MapNodeStorage* storage )
	{
		return (uint)97612893;
	}

	internal static unsafe MapNodeStorage* AsWg ( MapNodeAllocator* allocator )
	{
		return (MapNodeStorage*)allocator;
	}

	internal static unsafe uint TreeHeadMaxCount ( TreeHeadRef* head )
	{
		return (uint)97612893;
	}

	internal static unsafe TreeHeadRef* RootAsTreeHead ( RootRef* root )
	{
		return (TreeHeadRef*)root;
	}

	internal static unsafe MapNodeStorage* WeAsWg ( MapAllocatorBase* allocator )
	{
		return (MapNodeStorage*)allocator;
	}

	internal static unsafe TreeHeadRef* LinkAsTreeHead ( SetLinkRef* link )
	{
		return (TreeHeadRef*)link;
	}

	internal static unsafe MapNode* ReturnWa ( MapTable* table , MapNode* node , MapEntry* entry )
	{
		return node;
	}

	internal static unsafe ValuePtr* ReturnValue ( NodeRef2* node , ValuePtr* value , BlockRef3* block )
	{
		return value;
	}

	internal static unsafe TransformState* ResetXi ( TransformState* self )
	{
		*(int*)self = 0;
		*(float*)((nint)self + 12) = 0f;
		*(float*)((nint)self + 8) = 0f;
		*(float*)((nint)self + 4) = 0f;
		*(float*)((nint)self + 24) = 0f;
		*(float*)((nint)self + 20) = 0f;
		*(float*)((nint)self + 16) = 0f;
		*(sbyte*)((nint)self + 28) = 0;
		return self;
	}

	internal static unsafe PointListA* ResetXj ( PointListA* self )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal static unsafe void ReleaseXj ( PointListA* self )
	{
		// Storage is released through the shared Point3 view. Each PointList reset, release and
		// copy helper below uses this same three-word layout.
		Module1.DestroyPoints((Point3*)self);
	}

	internal static unsafe PointListA* CopyXj ( PointListA* target , PointListA* source )
	{
		// The contents are transferred by move-assign into target, and target is returned for
		// chaining.
		Module1.MoveAssignPair((Point3*)target, (Point3*)source);
		return target;
	}

	internal static unsafe BoundsState* ResetXl ( BoundsState* self )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		*(float*)((nint)self + 20) = 0f;
		*(float*)((nint)self + 16) = 0f;
		*(float*)((nint)self + 12) = 0f;
		return self;
	}

	internal static unsafe PointListB* ResetXm ( PointListB* self )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal static unsafe void ReleaseXm ( PointListB* self )
	{
		Module1.DestroyPoints((Point3*)self);
	}

	internal static unsafe PointListB* CopyXm ( PointListB* target , PointListB* source )
	{
		Module1.MoveAssignPair((Point3*)target, (Point3*)source);
		return target;
	}

	internal static unsafe TreePointsA* CopyXo ( TreePointsA* target , TreePointsA* source )
	{
		// The list part occupies the first 12 bytes, so the pair starts right after it at offset
		// 12.
		Module1.AssignList((AqTreeList*)target, (AqTreeList*)source);
		// List part first, then the point pair at offset 12; the pair is transferred by
		// move-assign.
		Module1.MoveAssignPair((Point3*)((nint)target + 12), (Point3*)((nint)source + 12));
		return target;
	}

	internal static unsafe TreePointsB* CopyXp ( TreePointsB* target , TreePointsB* source )
	{
		Module1.AssignList((AqTreeList*)target, (AqTreeList*)source);
		Module1.MoveAssignPair((Point3*)((nint)target + 12), (Point3*)((nint)source + 12));
		return target;
	}

	internal static unsafe FlagPair* ResetXr ( FlagPair* self )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(sbyte*)((nint)self + 8) = 0;
		*(sbyte*)((nint)self + 9) = 0;
		return self;
	}

	internal static unsafe PointListC* ResetXs ( PointListC* self )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal static unsafe void ReleaseXs ( PointListC* self )
	{
		Module1.DestroyPoints((Point3*)self);
	}

	internal static unsafe PointListC* CopyXs ( PointListC* target , PointListC* source )
	{
		Module1.MoveAssignPair((Point3*)target, (Point3*)source);
		return target;
	}

	internal static unsafe PointListD* ResetXu ( PointListD* self )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal static unsafe void ReleaseXu ( PointListD* self )
	{
		Module1.DestroyPoints((Point3*)self);
	}

	internal static unsafe TreeListA* ResetXv ( TreeListA* self )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal static unsafe void ReleaseXv ( TreeListA* self )
	{
		// A tree list is released through DestroyList, not DestroyPoints. The two kinds of list
		// are torn down by different helpers even though both are reset as three zero words.
		Module1.DestroyList((AqTreeList*)self);
	}

	internal static unsafe PointListD* CopyXu ( PointListD* target , PointListD* source )
	{
		Module1.MoveAssignPair((Point3*)target, (Point3*)source);
		return target;
	}

	internal static unsafe TreeListA* CopyXv ( TreeListA* target , TreeListA* source )
	{
		Module1.AssignList((AqTreeList*)target, (AqTreeList*)source);
		return target;
	}

	internal static unsafe PointListE* ResetXx ( PointListE* self )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal static unsafe PointListF* ResetXy ( PointListF* self )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal static unsafe void ReleaseXx ( PointListE* self )
	{
		Module1.DestroyPoints((Point3*)self);
	}

	internal static unsafe void ReleaseXy ( PointListF* self )
	{
		Module1.DestroyPoints((Point3*)self);
	}

	internal static unsafe TreeListB* ResetX0 ( TreeListB* self )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal static unsafe void ReleaseX0 ( TreeListB* self )
	{
		Module1.DestroyList((AqTreeList*)self);
	}

	internal static unsafe PointListE* CopyXx ( PointListE* target , PointListE* source )
	{
		Module1.MoveAssignPair((Point3*)target, (Point3*)source);
		return target;
	}

	internal static unsafe PointTreePair* CopyXz ( PointTreePair* target , PointTreePair* source )
	{
		// This is the reverse of the CopyXo layout: the point pair sits at offset 0 and the tree
		// list at offset 12.
		Module1.MoveAssignPair((Point3*)target, (Point3*)source);
		Module1.AssignList((AqTreeList*)((nint)target + 12), (AqTreeList*)((nint)source + 12));
		return target;
	}

	internal static unsafe PointListF* CopyXy ( PointListF* target , PointListF* source )
	{
		Module1.MoveAssignPair((Point3*)target, (Point3*)source);
		return target;
	}

	internal static unsafe TreeListB* CopyX0 ( TreeListB* target , TreeListB* source )
	{
		Module1.AssignList((AqTreeList*)target, (AqTreeList*)source);
		return target;
	}

	internal static unsafe TaggedTreePoints* CopyX2 ( TaggedTreePoints* target , TaggedTreePoints* source )
	{
		*(int*)target = *(int*)source;
		*(byte*)((nint)target + 4) = *(byte*)((nint)source + 4);
		Module1.AssignList((AqTreeList*)((nint)target + 8), (AqTreeList*)((nint)source + 8));
		Module1.MoveAssignPair((Point3*)((nint)target + 20), (Point3*)((nint)source + 20));
		return target;
	}

	internal static unsafe TreePointsC* CopyX3 ( TreePointsC* target , TreePointsC* source )
	{
		Module1.AssignList((AqTreeList*)target, (AqTreeList*)source);
		Module1.MoveAssignPair((Point3*)((nint)target + 12), (Point3*)((nint)source + 12));
		return target;
	}

	internal static unsafe RenderLimits* ResetX5 ( RenderLimits* self )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 1;
		*(int*)((nint)self + 12) = 120;
		*(float*)((nint)self + 16) = 5000f;
		*(float*)((nint)self + 20) = 1f;
		return self;
	}

	internal static unsafe bool HasX6 ( NativeHandle* handle , OptionNodeA* node )
	{
		int result;
		// The result depends only on whether node is non-null. The handle is not read. All six Has
		// helpers in this file follow this same pattern.
		if ((nint)node != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	internal static unsafe void ReleaseX8 ( PointRecord* self )
	{
		// Only the point pair at offset 20 has storage to release. The five ints before it are
		// plain values.
		Module1.DestroyPoints((Point3*)((nint)self + 20));
	}

	internal static unsafe PointRecord* CopyX8 ( PointRecord* target , PointRecord* source )
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		*(int*)((nint)target + 8) = *(int*)((nint)source + 8);
		*(int*)((nint)target + 12) = *(int*)((nint)source + 12);
		*(int*)((nint)target + 16) = *(int*)((nint)source + 16);
		Module1.MoveAssignPair((Point3*)((nint)target + 20), (Point3*)((nint)source + 20));
		return target;
	}

	internal static unsafe bool HasX9 ( NativeHandle* handle , OptionNodeB* node )
	{
		int result;
		if ((nint)node != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	internal static unsafe void ReleaseYb ( WeightedTree* self )
	{
		// Only the tree list at offset 12 is released. The ints at 0 and 4 and the float at 8 need
		// no cleanup.
		Module1.DestroyList((AqTreeList*)((nint)self + 12));
	}

	internal static unsafe WeightedTree* CopyYb ( WeightedTree* target , WeightedTree* source )
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		*(float*)((nint)target + 8) = *(float*)((nint)source + 8);
		Module1.AssignList((AqTreeList*)((nint)target + 12), (AqTreeList*)((nint)source + 12));
		return target;
	}

	internal static unsafe bool HasYc ( NativeHandle* handle , OptionNodeC* node )
	{
		int result;
		if ((nint)node != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	internal static unsafe void ReleaseYe ( FlagListRecord* self )
	{
		// The list at offset 4 is released by DestroyBoolList, while CopyYe transfers the same
		// field with MoveIntVector.
		Module1.DestroyBoolList((BoolList*)((nint)self + 4));
	}

	internal static unsafe FlagListRecord* CopyYe ( FlagListRecord* target , FlagListRecord* source )
	{
		*(int*)target = *(int*)source;
		Module1.MoveIntVector((BoolList*)((nint)target + 4), (BoolList*)((nint)source + 4));
		return target;
	}

	internal static unsafe bool HasYf ( NativeHandle* handle , OptionNodeD* node )
	{
		int result;
		if ((nint)node != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	internal static unsafe RangeDefaults* ResetYh ( RangeDefaults* self )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 8) = 0;
		*(int*)((nint)self + 4) = -100;
		return self;
	}

	internal static unsafe bool HasYi ( NativeHandle* handle , OptionNodeE* node )
	{
		int result;
		if ((nint)node != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	internal static unsafe DisplaySettings.Rgba* ResetColor ( DisplaySettings.Rgba* self )
	{
		*(int*)self = 0xff;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		*(int*)((nint)self + 12) = 0xff;
		return self;
	}

	internal static unsafe DisplaySettings* ResetYk ( DisplaySettings* self )
	{
		*(int*)((nint)self + 24) = 0xff;
		*(int*)((nint)self + 24 + 4) = 0;
		*(int*)((nint)self + 24 + 8) = 0;
		*(int*)((nint)self + 24 + 12) = 0xff;
		*(int*)self = 0;
		*(int*)((nint)self + 4) = -1;
		*(long*)((nint)self + 8) = 0L;
		*(float*)((nint)self + 16) = 0f;
		*(float*)((nint)self + 20) = 0f;
		return self;
	}

	internal static unsafe OptionNodeF* SelfYl ( OptionNodeF* self )
	{
		return self;
	}

	internal static unsafe bool HasYl ( NativeHandle* handle , OptionNodeF* node )
	{
		int result;
		if ((nint)node != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	internal static unsafe void ShiftYpSlots ( IndexEntry* self )
	{
		*(int*)((nint)self + 4 + 4) = *(int*)((nint)self + 4);
		*(int*)((nint)self + 16 + 4) = *(int*)((nint)self + 16);
		*(int*)((nint)self + 28 + 4) = *(int*)((nint)self + 28);
	}

	internal static unsafe BlockVector* YpFirstSlot ( IndexEntry* self )
	{
		return (BlockVector*)((nint)self + 4);
	}

	internal static unsafe BlockVector* YpFirstSlotAlt ( IndexEntry* self )
	{
		return (BlockVector*)((nint)self + 4);
	}

	internal static unsafe BlockVector* YpSecondSlot ( IndexEntry* self )
	{
		return (BlockVector*)((nint)self + 16);
	}

	internal static unsafe BlockVector* YpSecondSlotAlt ( IndexEntry* self )
	{
		return (BlockVector*)((nint)self + 16);
	}

	internal static unsafe BoolList* YpThirdSlot ( IndexEntry* self )
	{
		return (BoolList*)((nint)self + 28);
	}

	internal static unsafe BoolList* YpThirdSlotAlt ( IndexEntry* self )
	{
		return (BoolList*)((nint)self + 28);
	}

	internal static unsafe uint YpFirstCount ( IndexEntry* self )
	{
		// The byte span is divided by the 12-byte element size. For example, an end 36 bytes past
		// begin gives 3.
		return (uint)(((*(int*)((nint)self + 4 + 4) - *(int*)((nint)self + 4)) / 12));
	}

	internal static unsafe uint YpThirdCount ( IndexEntry* self )
	{
		// The shift by 2 divides the span by the 4-byte element size. For example, a span of 20
		// bytes gives 5.
		return (uint)((*(int*)((nint)self + 28 + 4) - (*(int*)((nint)self + 28))) >> 2);
	}

	internal static unsafe uint YpByteSize ( IndexEntry* self )
	{
		BlockVector* second , first;
		IndexEntry* slot = (IndexEntry*)((nint)self + 4);
		first = (BlockVector*)slot;
		second = (BlockVector*)((nint)self + 16);
		// Serialized size of one index entry: each 12-byte element in the vectors at offsets 4 and
		// 16 becomes three 4-byte words, each 4-byte element at offset 28 becomes one word, plus a
		// 16-byte header. Example: 2 elements of 12 bytes in each vector and 5 flags give
		// ((2 + 2) * 3 + 5) * 4 + 16 = 84.
		return (uint)(((((*(int*)((nint)second + 4) - (*(int*)second)) / 12 + (*(int*)((nint)first + 4) - (*(int*)first)) / 12) * 3 + ((*(int*)((nint)self + 28 + 4) - (*(int*)((nint)self + 28))) >> 2)) * 4) + 16);
	}

	internal static unsafe uint YqByteSize ( IndexTriple* self )
	{
		int begin , offset;
		uint index;
		// The starting 8 bytes cover the leading marker and count words, and the trailing + 4
		// covers the closing marker written by WriteYq.
		uint size = (uint)8;
		index = (uint)0;
		begin = *(int*)self;
		// The 40-byte stride matches YpByteSize's layout: a word at 0, then three 12-byte vectors
		// at 4, 16 and 28.
		if ((uint)0 < ((uint)((*(int*)((nint)self + 4) - begin) / 40)))
		{
			offset = 0;
			do
			{
				size = Module1.YpByteSize((IndexEntry*)(offset + begin)) + size;
				index = index + 1;
				offset = offset + 40;
				// The begin pointer is read again on every pass instead of being cached, and the
				// loop bound uses that fresh read.
				begin = *(int*)self;
			}
			while (index < ((uint)((*(int*)((nint)self + 4) - begin) / 40)));
		}
		// For example, two entries of 84 bytes each give 8 + 168 + 4 = 180. An empty list gives
		// 12.
		return size + (uint)4;
	}

	internal static unsafe bool WriteYq ( IndexTriple* self , ByteBuffer* buffer )
	{
		int begin , offset;
		uint index;
		int count;
		uint size = Module1.YqByteSize(self);
		// Capacity is reserved once, for the current length plus the whole computed size, before
		// any word is written.
		Module1.EnsureByteCapacity(buffer, (uint)(*(int*)((nint)buffer + 4) - (*(int*)buffer)) + size);
		// The same marker value opens and closes the block, so a reader can check both ends around
		// the entry count.
		Module1.WriteUInt32((uint)658455666, buffer);
		// The count written is the same figure YqCount returns, and the entries that follow are
		// written in storage order.
		Module1.WriteUInt32((uint)((*(int*)((nint)self + 4) - (*(int*)self)) / 40), buffer);
		begin = *(int*)self;
		count = ((*(int*)((nint)self + 4) - begin) / 40);
		if ((uint)count > (uint)0)
		{
			index = 0;
			offset = 0;
			do
			{
				// When an entry fails to write, false is returned at once and the closing marker
				// is never written, which leaves a partial block in the buffer.
				if (!Module1.WriteIndexEntry((IndexEntry*)(offset + begin), buffer))
				{
					return false;
				}
				index = index + 1;
				offset = offset + 40;
				begin = *(int*)self;
			}
			while (index < ((uint)((*(int*)((nint)self + 4) - begin) / 40)));
		}
		// For an empty list the block is the marker, a zero count and the marker again, which is
		// the 12 bytes that YqByteSize reports.
		Module1.WriteUInt32((uint)658455666, buffer);
		return true;
	}

	internal static unsafe IndexEntry* YqItemAt ( IndexTriple* self , uint index )
	{
		// The index is not range-checked; an index past the count points past the live entries.
		return (IndexEntry*)((int)(index * 40u) + *(int*)self);
	}

	internal static unsafe IndexEntry* YqItemAtAlt ( IndexTriple* self , uint index )
	{
		return (IndexEntry*)((int)(index * 40u) + *(int*)self);
	}

	internal static unsafe uint YqCount ( IndexTriple* self )
	{
		// The count is the span between the begin word at 0 and the end word at 4, divided by 40.
		// For example, 120 bytes gives 3.
		return (uint)(((*(int*)((nint)self + 4) - (*(int*)self)) / 40));
	}

	internal static unsafe IndexSource* SetYnSource ( IndexSource* self , IndexTriple* source )
	{
		*(int*)self = (int)source;
		return self;
	}

	internal static unsafe BlockSource* SetYoSource ( BlockSource* self , BlockVector* source )
	{
		*(int*)self = (int)source;
		return self;
	}

	internal static unsafe IndexEntry** YsSlotsA ( Listener* self )
	{
		// The word at offset 4 is returned, while YsBaseA and YsBaseB return offset 0 and
		// YsEndSlot returns offset 8.
		return (IndexEntry**)((nint)self + 4);
	}

	internal static unsafe IndexEntry** YsSlotsB ( Listener* self )
	{
		return (IndexEntry**)((nint)self + 4);
	}

	internal static unsafe IndexEntry** YsBaseA ( Listener* self )
	{
		return (IndexEntry**)self;
	}

	internal static unsafe IndexEntry** YsBaseB ( Listener* self )
	{
		return (IndexEntry**)self;
	}

	internal static unsafe void YsNoop ( Listener* self )
	{

	}

	internal static unsafe IntStorage* SelfQi ( IntStorage* self , IntStorage* other )
	{
		return self;
	}

	internal static unsafe bool AllocateQe ( BoolList* self , uint count )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		// The three pointers are cleared before the zero check, so a false return still leaves an
		// empty, consistent list.
		if (count == 0)
		{
			return false;
		}
		// 1073741823 is the largest int count whose byte size (count * 4) fits in 32 bits; larger
		// counts throw a length error before allocating.
		if (count > 1073741823)
		{
			Module1.ThrowLengthError();
		}
		// After allocation, begin and end both point at the new block and the capacity end sits
		// count * 4 bytes past it, so the list starts empty with room for count ints.
		int* data = Module1.AllocateInts((IntStorage*)self, count);
		*(int*)self = (int)data;
		*(int*)((nint)self + 4) = (int)data;
		*(int*)((nint)self + 8) = (int)((int)count * 4 + (nint)data);
		return true;
	}

	internal static unsafe CounterValue* YtFromYs ( Listener* self )
	{
		return (CounterValue*)self;
	}

	internal static unsafe CounterValue* YtFromYsAlt ( Listener* self )
	{
		return (CounterValue*)self;
	}

	internal static unsafe Observer* YuFromYs ( Listener* self )
	{
		return (Observer*)self;
	}

	internal static unsafe CounterValue* YtFromYv ( Counter* self )
	{
		return (CounterValue*)self;
	}

	internal static unsafe CounterValue* YtFromYvAlt ( Counter* self )
	{
		return (CounterValue*)self;
	}

	internal static unsafe Observer* YuFromYv ( Counter* self )
	{
		return (Observer*)self;
	}

	internal static unsafe ObjectLink* ResetQh ( ObjectLink* self , IntStorage* storage )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal static unsafe int* CopyRangeQe ( BoolList* self , int* begin , int* end , int* destination )
	{
		// This is a thin wrapper that forwards the range to CopyIntRange with the list as the
		// storage argument.
		return Module1.CopyIntRange(begin, end, destination, (IntStorage*)self);
	}

	internal static unsafe void NoopYq ( IndexTriple* self , IndexEntry* begin , IndexEntry* end )
	{

	}

	internal static unsafe uint GrowYqCapacity ( IndexTriple* self , uint required )
	{
		// Capacity is the distance from the first element to the capacity-end pointer at offset 8,
		// divided by the 40-byte entry size.
		uint capacity = (uint)(((*(int*)((nint)self + 8) - (*(int*)self)) / 40));
		uint grown;
		uint half = capacity >> 1;
		// Growth is by half again (capacity * 1.5). If that would exceed the 107374182-entry
		// maximum, the exact required count is returned instead. Example: capacity 10 grows to 15,
		// or to required if that is larger.
		if (capacity > (uint)(107374182u - half))
		{
			// For example, with capacity 80000000 the half is 40000000. Since 107374182 - 40000000
			// = 67374182 is below the capacity, growing by half would pass the maximum, so the
			// required count is returned as it is.
			return required;
		}
		grown = half + capacity;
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

	internal static unsafe void MoveYqRange ( IndexTriple* self , IndexEntry* begin , IndexEntry* end , IndexEntry* destination )
	{
		Module1.CopyIndexEntryRange(begin, end, destination, (Observer*)self);
	}

	internal static unsafe uint YqCapacity ( IndexTriple* self )
	{
		return (uint)(((*(int*)((nint)self + 8) - (*(int*)self)) / 40));
	}

	internal static unsafe uint YqMaxCapacity ( IndexTriple* self )
	{
		// This is the same 107374182-entry limit that GrowYqCapacity and AllocateYp test, so the
		// three must change together.
		return (uint)107374182u;
	}

	internal static unsafe IndexEntry* AllocateYp ( Observer* self , uint count )
	{
		// Same scheme as AllocateNodes with 40-byte index entries: 107374182 * 40 = 4294967280 is
		// the last count whose size fits in 32 bits, so a larger count saturates to uint.MaxValue.
		uint size = count * 40u;
		if (107374182u < count)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096u)
		{
			if (size != 0u)
			{
				return (IndexEntry*)Module1.AllocateBytes(size);
			}
			return null;
		}
		// For example, count 102 gives 4080 bytes and uses AllocateBytes, while count 103 gives
		// 4120 and takes this path.
		return (IndexEntry*)Module1.AllocateAligned(size);
	}

	internal static unsafe uint YuMaxCount ( Observer* self )
	{
		return (uint)107374182u;
	}

	internal static unsafe IndexEntry** YsEndSlot ( Listener* self )
	{
		return (IndexEntry**)((nint)self + 8);
	}

	internal static unsafe IndexEntry** YsEndSlotAlt ( Listener* self )
	{
		return (IndexEntry**)((nint)self + 8);
	}

	internal static unsafe Observer* YsAsYu ( Listener* self )
	{
		return (Observer*)self;
	}

	internal static unsafe void MoveYqRangeBg ( IndexTriple* self , IndexEntry* begin , IndexEntry* end , IndexEntry* destination , CopyFlag flag )
	{
		Module1.CopyIndexEntryRange(begin, end, destination, (Observer*)self);
	}

	internal static unsafe Observer* YuFromYvAlt ( Counter* self )
	{
		return (Observer*)self;
	}

	internal static unsafe IntStorage* SelfQiAlt ( IntStorage* self )
	{
		return self;
	}

	internal static unsafe IntStorageHeader* ResetQp ( IntStorageHeader* self , Allocator3 allocator , IntStorage* storage )
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal static unsafe int* CopyIntRange ( int* begin , int* end , int* destination , IntStorage* storage )
	{
		// The byte count is the raw pointer difference. For example, three ints give 12 bytes and
		// a return of destination + 3. When begin equals end, nothing is copied and destination is
		// returned.
		uint byteCount = (uint)(int)((nint)end - (nint)begin);
		Module1.CopyBlock((void*)destination, (void*)begin, byteCount);
		// Returns the first slot past the copied ints, so calls can be chained to append.
		return (int*)((int)byteCount + (nint)destination);
	}

	internal static unsafe int YpSpanCount ( IndexEntry** begin , IndexEntry** end )
	{
		// The difference between the two pointers is divided by the 40-byte entry stride to give
		// an element count; it assumes end is not before begin.
		return (((*(int*)end - (*(int*)begin)) / 40));
	}

	internal static unsafe IndexEntry* YxAdvance ( IndexCursor* self )
	{
		// The cursor's second word, the current slot, is copied into its first word and also
		// returned, so the first word catches up with the position reached by AdvanceYx or PushYx.
		int current = *(int*)((nint)self + 4);
		*(int*)self = current;
		return (IndexEntry*)current;
	}

	internal static unsafe IndexCursor* InitYx ( IndexCursor* self , IndexEntry* entry , Observer* observer )
	{
		*(int*)self = (int)entry;
		*(int*)((nint)self + 4) = (int)entry;
		*(int*)((nint)self + 8) = (int)observer;
		return self;
	}

	internal static unsafe IndexEntry* YpSelf ( IndexEntry* self )
	{
		return self;
	}

	internal static unsafe CharPtrRef* BsSelf ( CharPtrRef* self , int** begin , int** end )
	{
		return self;
	}

	internal static unsafe int* CopyIntRangeWithAlloc ( int* begin , int* end , int* destination , IntStorage* storage , CharPtrRef reference , Allocator allocator )
	{
		uint byteCount = (uint)(int)((nint)end - (nint)begin);
		Module1.CopyBlock((void*)destination, (void*)begin, byteCount);
		// The copy is the same as CopyIntRange. The extra reference and allocator arguments do not
		// change what is copied.
		return (int*)((int)byteCount + (nint)destination);
	}

	internal static unsafe void AdvanceYx ( IndexCursor* self )
	{
		// The entry at the current slot is reset before the slot moves forward by one 40-byte
		// entry.
		Module1.ResetIndexEntry((IndexEntry*)(*(int*)((nint)self + 4)));
		*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 40;
	}

	internal static unsafe void InitLt ( ByteSink3* self )
	{
		Vector33* vector;
		int end = *(int*)((nint)self + 4);
		vector = (Vector33*)end;
		*(float*)((nint)vector + 8) = 0f;
		*(float*)((nint)vector + 4) = 0f;
		*(float*)vector = 0f;
		*(int*)((nint)self + 4) = end + 12;
	}

	internal static unsafe IndexEntry* YpSelfAlt ( IndexEntry* self )
	{
		return self;
	}

	internal static unsafe int YpSpanCountBo ( IndexEntry** begin , IndexEntry** end , CountTag tag )
	{
		// The count is the same 40-byte division as YpSpanCount. The tag argument does not change
		// the result.
		return (((*(int*)end - (*(int*)begin)) / 40));
	}

	internal static unsafe IndexEntry* YpOffset ( IndexEntry* self , int offset )
	{
		return self;
	}

	internal static unsafe void SetYpPtr ( IndexEntry** slot , IndexEntry* entry )
	{
		*(int*)slot = (int)entry;
	}

	internal static unsafe void ReleaseYu ( Observer* self , IndexEntry* entry )
	{
		Module1.ResetIndexEntry(entry);
	}

	internal static unsafe void ResetLc ( Link* self , Vector33* vector )
	{
		*(float*)((nint)vector + 8) = 0f;
		*(float*)((nint)vector + 4) = 0f;
		*(float*)vector = 0f;
	}

	internal static unsafe void PushYx ( IndexCursor* self , IndexEntry* entry )
	{
		// The entry is copied into the slot the cursor points at, and then the cursor moves
		// forward 40 bytes. The slot must already lie within allocated storage.
		Module1.CopyIndexEntry((IndexEntry*)(*(int*)((nint)self + 4)), entry);
		*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 40;
	}

	internal static unsafe IndexEntry* YpSelfAltB ( IndexEntry* self )
	{
		return self;
	}

	internal static unsafe void ReleaseYuRange ( Observer* self , IndexEntry* target , IndexEntry* source )
	{
		// A single entry is copied from source into target through CopyIndexEntry.
		Module1.CopyIndexEntry(target, source);
	}

	internal static unsafe FlagByte* SetYyFlag ( FlagByte* self )
	{
		*(sbyte*)self = 1;
		return self;
	}

	internal static unsafe TargetRef* SelfYz ( TargetRef* self )
	{
		return self;
	}
}
