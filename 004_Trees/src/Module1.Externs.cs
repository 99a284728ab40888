/*
 * Declares native entry points as static extern methods of the partial class Module1, each marked
 * MethodImplOptions.Unmanaged so its body comes from unmanaged code rather than IL. The class is
 * unsafe because the parameters are pointers to the field-less structs, and several overloads
 * share one name and differ only in those pointer types, so the argument's pointer type alone
 * picks the overload. Counts are uint: a non-constant int must be cast, a constant such as 8
 * converts on its own, and a constant -1 does not compile. The declarations keep no state of their
 * own.
 */
using System.Runtime.CompilerServices;
using System.Security;

/// <summary>
/// Native functions the decompiled module code calls whose bodies are not in the files (the C runtime
/// and container code under it). Declared from the argument types at each call; they cannot run here.
/// </summary>
internal unsafe partial class Module1
{
	/// <summary>
	/// SuppressUnmanagedCodeSecurity removes the run-time stack walk for the unmanaged-code
	/// permission on .NET Framework, so callers are not checked for it at each call; every
	/// declaration below carries both attributes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern bool a(NodeRange* nodeRange, ByteBuffer* byteBuffer);

	/// <summary>
	/// Shares the name a with the overload above; the first argument's type, NodeVector* here and
	/// NodeRange* there, decides the binding, and C# has no implicit conversion between distinct
	/// struct pointer types to blur it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void a(NodeVector* nodeVector, NodeRange* nodeRange);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void a(Record40* record40, Record40* record402);

	/// <summary>
	/// Same shape as the Record40 overload above; because Record40 and Record40Alt are distinct
	/// types, a Record40Alt* binds here and reaches the other one only through an explicit cast.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void a(Record40Alt* record40Alt, Record40Alt* record40Alt2);

	/// <summary>
	/// The count is uint, so a call with an int variable needs (uint)n, while a literal 8 converts
	/// implicitly and a literal -1 is a compile error.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Record40* a(Record40Buffer* record40Buffer, uint count);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Record40Alt* a(Record40Buffer2* record40Buffer2, uint count);

	/// <summary>
	/// The three Vector3* arguments share one type, so the compiler cannot catch them passed in the
	/// wrong order.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Vector3* a(Vector3* vector3, Vector3* vector32, Vector3* vector33, Vector3Buffer* vector3Buffer);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Vector3f* a(Vector3f* vector3f, Vector3f* vector3f2, Vector3f* vector3f3, Vector4Buffer* vector4Buffer);

	/// <summary>
	/// With the int and short overloads below, the value's type picks the overload: a byte or short
	/// variable picks short, a char picks int, a long picks this float one (its only implicit
	/// conversion), and a double matches none and fails to compile.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void a(float value, ByteBuffer* byteBuffer);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void a(int value, ByteBuffer* byteBuffer);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void a(short value, ByteBuffer* byteBuffer);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abn(NodeVector* nodeVector, uint count);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abs(NodeVector* nodeVector, uint count, NodeRange* nodeRange);

	/// <summary>
	/// Returns void*, so each caller casts it to the struct pointer it needs and the compiler
	/// cannot check that cast.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* AllocateHeadNode(RangeOwner* rangeOwner);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern MapNodePtr* AllocateMapNode(MapRootHeader* mapRootHeader, MapNodes* mapNodes);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern MultiNodePtr* AllocateMultiNode(MultiRootHeader* multiRootHeader, ListNodes* listNodes);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* AllocatePage(uint count);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern SetNodePtr* AllocateSetNode(SetHeader* setHeader, PairValue* pairValue);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern RangeStart* AllocateTreeNode(RangeOwner* rangeOwner, NodePointer* nodePointer);

	/// <summary>
	/// MoveContext is passed by value, so each call copies it; as a field-less struct it is one
	/// byte, and any field added to it grows that copy.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AssignFloatRange(FloatVector* floatVector, float* value, float* value2, MoveContext moveContext);

	/// <summary>
	/// Takes an explicit uint length beside the bytes, whereas ConstructSmallString below receives
	/// only the pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern SmallString* AssignFromBuffer(SmallString* smallString, sbyte* bytes, uint count);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void au();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void av();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ax();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ay();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void b(FloatBlock12* floatBlock12);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void b(FloatBlock12Pair* floatBlock12Pair);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Record40* b(Record40* record40, Record40* record402, Record40* record403, Record40Buffer* record40Buffer);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Record40Alt* b(Record40Alt* record40Alt, Record40Alt* record40Alt2, Record40Alt* record40Alt3, Record40Buffer2* record40Buffer2);

	/// <summary>
	/// Same parameter list as the four-argument a overload for Vector3; only the names differ, so
	/// giving both one name would be a duplicate-signature error.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Vector3* b(Vector3* vector3, Vector3* vector32, Vector3* vector33, Vector3Buffer* vector3Buffer);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Vector3f* b(Vector3f* vector3f, Vector3f* vector3f2, Vector3f* vector3f3, Vector4Buffer* vector4Buffer);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint c(NodeRange* nodeRange);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* CallocBlock(uint count, uint count2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ClearErrorState();

	/// <summary>
	/// Any pointer type converts implicitly to void*, so callers pass struct pointers here without
	/// a cast and the compiler checks neither the target type nor whether count fits it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void CommitMemory(void* block, uint count);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ConstructNodeCopy(AqTreeNode* aqTreeNode, AqTreeNode* aqTreeNode2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern SmallString* ConstructSmallString(SmallString* smallString, sbyte* bytes);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ConstructTableSlots(TableSlots* tableSlots, TableSlots* tableSlots2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void CopyNodeBlock(NodeBlock* nodeBlock, AqTreeNode* aqTreeNode);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern NodeRange* CopyNodeRange(NodeRange* nodeRange, NodeRange* nodeRange2, NodeRange* nodeRange3, NodeVectorView* nodeVectorView);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void CopyObjectSlot(ObjectSlot* objectSlot, ObjectSlot* objectSlot2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void CopyRecord(Record* record, Record* record2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void CopyTableHeader(TableHeader2* tableHeader2, TableHeader2* tableHeader22);

	/// <summary>
	/// Both counts are uint, so passing them in swapped order still compiles.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ItemPointer* CreateRecordNode(RawNodeView* rawNodeView, uint count, uint count2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void DestroyItemRange(ItemRange* itemRange);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void DestroyManagedList(ManagedList* managedList);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void DestroyNodeVector(NodeVector* nodeVector);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void DestroyObjectSlot(ObjectSlot* objectSlot);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void DestroyRecordVector(AqTreeList* aqTreeList);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Vertex* FillVertices(Vertex* vertex, uint count, Vertex* vertex2, VertexAllocator* vertexAllocator);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void GrowAndInsertVector4(Vector16* vector16, Item16* item16, Item16* item162);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void InitStringAllocator(StringAllocator* stringAllocator);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void InitStringCursor(StringCursor* stringCursor);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void InitStringNodes(StringNodes* stringNodes);

	/// <summary>
	/// Besides the pointers, a bool and a StorageFlag go by value; StorageFlag, like MoveContext,
	/// is copied into every call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ListInsert(ListHeader* listHeader, ListRange* listRange, bool flag, ListNodes* listNodes, StorageFlag storageFlag);

	/// <summary>
	/// block and block2 are both void*, so the compiler cannot catch a source and destination
	/// passed in swapped order.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* MoveMemory(void* block, void* block2, uint count);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Vertex* MoveVerticesInto(Vertex* vertex, Vertex* vertex2, Vertex* vertex3, VertexAllocator* vertexAllocator);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint NodeHash(NodeRange* nodeRange);

	/// <summary>
	/// The second parameter is AqTreeNode**, the address of a pointer variable: with AqTreeNode*
	/// node a call passes &amp;node, not node.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void PushBack(NodePointerStack* nodePointerStack, AqTreeNode** aqTreeNode);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void PushByte(ByteBuffer* byteBuffer, sbyte* bytes);

	/// <summary>
	/// The character is sbyte, so a C# char needs an explicit cast, and in an unchecked context a
	/// code of 200 arrives as -56.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void PushChar(SmallString* smallString, sbyte text);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ReallocateElements16(Vector16* vector16, uint count);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ReleaseElements(NodePointerStack* nodePointerStack);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ReleaseFloatVector(FloatVector* floatVector);

	/// <summary>
	/// Takes the same four parameter types as CopyNodeRange.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ReleaseNodeRange(NodeRange* nodeRange, NodeRange* nodeRange2, NodeRange* nodeRange3, NodeVectorView* nodeVectorView);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ReleaseRecord12(Record12* record12);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ReleaseVertexVector(VertexVector* vertexVector);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ReserveString(SmallString* smallString, uint count);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ResetState();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ThrowFloatLengthError();

	/// <summary>
	/// Declared void, so the compiler does not treat a call as ending the path; a method that calls
	/// it still needs its own return or throw after it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ThrowLengthError();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ThrowVertexLengthError();

	/// <summary>
	/// The three AqTreeNode* parameters share one type, so their order is not checked; the same
	/// holds for UninitializedMove16 and UninitializedMove48.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern AqTreeNode* UninitializedCopy(AqTreeNode* aqTreeNode, AqTreeNode* aqTreeNode2, AqTreeNode* aqTreeNode3, BlockAllocator* blockAllocator);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ObjectSlot* UninitializedMove16(ObjectSlot* objectSlot, ObjectSlot* objectSlot2, ObjectSlot* objectSlot3, Allocator* allocator);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Record* UninitializedMove48(Record* record, Record* record2, Record* record3, Allocator48* allocator48);

	/// <summary>
	/// Same parameter list as a(int, ByteBuffer*); a call binds to one or the other only by the
	/// name written.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void WriteInt32(int value, ByteBuffer* byteBuffer);

	/// <summary>
	/// Returns bool like a(NodeRange*, ByteBuffer*), the other extern that writes into a ByteBuffer
	/// and reports a result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern bool WriteRecord12(Record12* record12, ByteBuffer* byteBuffer);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void WriterReserve(ByteBuffer* byteBuffer, uint count);

	/// <summary>
	/// Same parameter list as a(float, ByteBuffer*); only the names tell the two apart.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void WriteSingle(float value, ByteBuffer* byteBuffer);
}
