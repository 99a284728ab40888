/*
 * Gives Module1 its shared static state and a long set of extern static methods marked
 * MethodImplOptions.Unmanaged, so a call from the class's C# code goes straight to an unmanaged
 * implementation with the exact parameter and return types written here, and pointer arguments
 * pass through as raw addresses. Many declarations share a few short names and differ only in
 * pointer or numeric parameter types, so C# overload resolution fixes at compile time which
 * routine a call reaches, from the static types of its arguments. Several groups have identical
 * parameter lists under different names, so the compiler cannot catch a call that picks the wrong
 * member of such a group. The static fields are flags, counters, a raw pointer and two sets of
 * function-pointer table fields with capacities, readable and writable by any code of Module1. A
 * separate static class carries one more extern that mixes managed parameters with a raw pointer.
 */
using System.Runtime.CompilerServices;
using System.Security;

// The native functions and globals of the module that the decompiled module code (Module1*.cs)
// calls and no file holds: their bodies are native code not in
// the files. Declared as the module's other native functions are, with the argument types the
// callers pass and the result their context takes (generated from shared/tools/callsigs output).
// They cannot run here; no job goes through them.
internal unsafe partial class Module1
{
    /// <summary>
    /// Plain static int: it starts at 0 and every method of Module1 sees the same copy, one per
    /// AppDomain under .NET Framework. An increment written as domainCount++ is a read, an add and
    /// a write, not one atomic operation.
    /// </summary>
    internal static int domainCount;
    /// <summary>
    /// These four flags are ordinary static bools that read false until something assigns them;
    /// each is independent, so setting one changes none of the others.
    /// </summary>
    internal static bool initialized;
    /// <summary>
    /// Signed, so unlike threadCount it can drop below zero without wrapping: a value of -1 stays
    /// -1 rather than becoming 4294967295.
    /// </summary>
    internal static int lockCount;
    internal static bool nativeInitialized;
    internal static bool nativeStarted;
    internal static bool perProcessInitialized;
    /// <summary>
    /// As a static field it begins as the default value of its type, all bits zero, until something
    /// assigns it.
    /// </summary>
    internal static __scrt_native_startup_state nativeStartupState;
    /// <summary>
    /// Points at an array of delegate*&lt;void&gt; entries, managed function pointers that take
    /// nothing and return nothing; an entry e is invoked as e() and can hold &amp;M for any static
    /// void M(). The field starts null, so reading through it before assignment dereferences
    /// address 0.
    /// </summary>
    internal static delegate*<void>* stackTableOne;
    /// <summary>
    /// Same element type as stackTableOne, so stackTableOneTop - stackTableOne is a long count of
    /// entries, not bytes: with Top three entries past the base the difference is 3, which spans 24
    /// bytes in a 64-bit process and 12 in a 32-bit one.
    /// </summary>
    internal static delegate*<void>* stackTableOneTop;
    /// <summary>
    /// A uint, so comparing it with a pointer difference, which is a long, widens it to long first;
    /// a capacity of 3 and a difference of 3 compare equal.
    /// </summary>
    internal static uint stackTableOneCapacity;
    /// <summary>
    /// Second set with the same types as the first; the two sets are separate fields, so
    /// subtracting stackTableOne from stackTableTwoTop compiles but compares addresses in unrelated
    /// blocks.
    /// </summary>
    internal static delegate*<void>* stackTableTwo;
    internal static delegate*<void>* stackTableTwoTop;
    internal static uint stackTableTwoCapacity;
    /// <summary>
    /// A raw void*, so the garbage collector neither tracks nor updates it; any managed object
    /// whose address is stored here has to stay pinned for as long as that address is read.
    /// </summary>
    internal static void* storedHandle;
    /// <summary>
    /// Unsigned: decrementing it at 0 wraps to 4294967295 in an unchecked context and throws
    /// OverflowException in a checked one.
    /// </summary>
    internal static uint threadCount;
    internal static sbyte* j5;

    /// <summary>
    /// Every extern below repeats these attributes. Unmanaged with extern means no IL body, and the
    /// call goes to an unmanaged implementation; PreserveSig keeps the declared return as the real
    /// return, with no HRESULT turned into an exception; SuppressUnmanagedCodeSecurity skips the
    /// per-call unmanaged-code permission stack walk on .NET Framework and has no effect on .NET
    /// Core. Among the one-argument overloads of a, a bare null matches every pointer type and is
    /// ambiguous, so a null argument needs a cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(AqTreeList* aqTreeList);

    /// <summary>
    /// No one-argument overload of a takes void*, so only the exact listed pointer types select
    /// one; a Record48* alone does not compile, and casting it to ArrayHeader* would compile but
    /// pass memory of another layout. b(ArrayHeader*) has this same parameter list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ArrayHeader* arrayHeader);

    /// <summary>
    /// b(BlockRef2*) takes the same single argument and also returns nothing, so writing a for b,
    /// or b for a, at a call site still compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(BlockRef2* blockRef2);

    /// <summary>
    /// DestroyBoolList has this exact signature, and c with a uint, cjz and PushBackInt also take a
    /// BoolList* first, so all of them accept the same list pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(BoolList* boolList);

    /// <summary>
    /// ChunkBuffer is a separate pointer type from Chunk and ChunkList; no implicit conversion
    /// links them, so each must reach the declaration written for it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ChunkBuffer* chunkBuffer);

    /// <summary>
    /// TidyContourBuffer takes the same single ContourBuffer* and bqc takes one to return a uint;
    /// the two-pointer forms, a with two ContourBuffer pointers and cub, share one parameter list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ContourBuffer* contourBuffer);

    /// <summary>
    /// CountRef2 and CountRef are unrelated pointer types: a CountRef* fits the four-argument
    /// NativeHandle overloads but not this one, and a CountRef2* fits this one but not those.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(CountRef2* countRef2);

    /// <summary>
    /// CursorBuffer and BufferCursor2 are different types despite the similar names; only a
    /// CursorBuffer* binds here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(CursorBuffer* cursorBuffer);

    /// <summary>
    /// EntryList, EntryList2 and EntryList3 are three distinct pointer types with no conversion
    /// between them: this overload takes the first, c(EntryList2*) the second and DisposeEntryList
    /// the third.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(EntryList* entryList);

    /// <summary>
    /// ItemBuffer is unrelated to ItemList, ItemList2 and ItemVector, each of which has its own
    /// declarations, so the pointer's static type alone decides which one a call reaches.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ItemBuffer* itemBuffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ItemList2* itemList2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(NativeBuffer* nativeBuffer);

    /// <summary>
    /// The only one-argument a here that returns a value; e(NodeRef*) has identical parameter and
    /// result types. The ElementRef2* it returns matches the second parameter of a(NodeRef*,
    /// ElementRef2*) and the argument of cbi, so the result can be passed on without a cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ElementRef2* a(NodeRef* nodeRef);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(RangeBuffer* rangeBuffer);

    /// <summary>
    /// b(RawPointer*) matches this parameter list exactly; only the name tells the two calls apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(RawPointer* rawPointer);

    /// <summary>
    /// RefStack* is also the first parameter of b and cls, which take a NativeBlock** next: the
    /// address of a NativeBlock* variable rather than the NativeBlock* itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(RefStack* refStack);

    /// <summary>
    /// SlotBuffer is not SlotList; a SlotList* has its own declarations, among them a with a
    /// ByteBuffer*, dcz and DisposeSlotList, and does not convert to this parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(SlotBuffer* slotBuffer);

    /// <summary>
    /// TripleBuffer* and TripleHandle* are different types with separate overloads, so passing one
    /// where the other is expected fails to compile rather than converting.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(TripleBuffer* tripleBuffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(TripleHandle* tripleHandle);

    /// <summary>
    /// UintList* also goes first to dvz together with a uint; a negative int variable does not
    /// convert to that uint without a cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(UintList* uintList);

    /// <summary>
    /// Vector, DoubleVector, Vector34 and the element vectors are all distinct pointer types;
    /// b(Vector*, Entry*) is the only other declaration that takes this one.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(Vector* vector);

    /// <summary>
    /// DoubleVector appears in no other declaration of this class.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(DoubleVector* doubleVector);

    /// <summary>
    /// LabeledFloatListsVector* is not LabeledFloatLists*; the latter has its own overloads with a
    /// uint, with an allocator and in triples, and neither type converts to the other.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(LabeledFloatListsVector* labeledFloatListsVector);

    /// <summary>
    /// LabeledBlocksVector appears only here, while LabeledBlocks* has its own two-, three- and
    /// four-argument overloads of a.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(LabeledBlocksVector* labeledBlocksVector);

    /// <summary>
    /// FloatPairVector* also heads emw with a uint and b with an ItemFloatPairRecord.a*, so three
    /// declarations share this first parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(FloatPairVector* floatPairVector);

    /// <summary>
    /// WallTransformVector* appears again with a uint in another overload of a and with a
    /// WallAnalysisInput.a* in b; it is distinct from TransformVector, which only
    /// EmplaceTransformCore takes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(WallTransformVector* wallTransformVector);

    /// <summary>
    /// The uint parameter takes a non-negative int constant directly, so a(allocator, 4) compiles,
    /// but an int variable needs an explicit (uint) cast, and (uint)(-1) yields 4294967295 in
    /// unchecked code. The EntryRecord* result matches the four-argument EntryRecord overload that
    /// also ends in an Allocator2*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern EntryRecord* a(Allocator2* allocator2, uint value);

    /// <summary>
    /// Same shape as the Allocator2 form, with an Allocator4* and a Point3* result; the
    /// four-argument Point3 overloads of a and b also end in an Allocator4*, and both return
    /// Point3*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Point3* a(Allocator4* allocator4, uint value);

    /// <summary>
    /// AssignList and CopyTreeList take this same pair of AqTreeList pointers and return nothing,
    /// so three names share one signature; because both parameters have the same type, swapping the
    /// two arguments also compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(AqTreeList* aqTreeList, AqTreeList* otherAqTreeList);

    /// <summary>
    /// Only the first argument's type separates this from the other pointer-and-uint overloads of
    /// a; a pointer type with no such overload of its own, such as Record48*, falls through to
    /// a(void*, uint) instead of failing to compile.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(AqTreeList* aqTreeList, uint value);

    /// <summary>
    /// f and InitBlockEntry take one BlockEntry*; UnusedMarker.a also takes a BlockEntry*, but it
    /// belongs to another class and never competes with these overloads.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(BlockEntry* blockEntry, BlockEntry* otherBlockEntry);

    /// <summary>
    /// Returns EntryBuffer*, the same type that the four-argument a taking three EntryBuffer
    /// pointers and a BlockSpan* returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern EntryBuffer* a(BlockSpan* blockSpan, uint value);

    /// <summary>
    /// One of several pointer-and-ByteBuffer* declarations that return bool; C# lets a call
    /// statement drop that bool without a warning, so a caller writing a(vector, buffer); never
    /// sees the result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool a(BlockVector* blockVector, ByteBuffer* byteBuffer);

    /// <summary>
    /// bhs takes a Buffer16* and a uint too, followed by an Item16*, so the extra third argument is
    /// all that separates the two calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(Buffer16* buffer16, uint value);

    /// <summary>
    /// Returns BlockVector*, the same type as the three-pointer BlockVector overloads of a and b
    /// that end in a ByteRange*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern BlockVector* a(ByteRange* byteRange, uint value);

    /// <summary>
    /// The EntryRef2* taken here is the type returned by a(ChainHandle*, ShortRef*), so that result
    /// can be passed on unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ChainCore* chainCore, EntryRef2* entryRef2);

    /// <summary>
    /// c(ChainHandle*) takes the same first argument but returns void*, which C# will not
    /// dereference or index until it is cast to a typed pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern EntryRef2* a(ChainHandle* chainHandle, ShortRef* shortRef);

    /// <summary>
    /// CompareBuffers has this exact parameter list and int result; bgy and CopyCharBuffer take the
    /// same two CharBuffer2 pointers but return nothing, so assigning their call to an int fails to
    /// compile.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int a(CharBuffer2* charBuffer2, CharBuffer2* otherCharBuffer2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ContourBuffer* contourBuffer, ContourBuffer* otherContourBuffer);

    /// <summary>
    /// Two CountRef2 pointers of one type, so the compiler does not check their order.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(CountRef2* countRef2, CountRef2* otherCountRef2);

    /// <summary>
    /// b, cti and CopyEffectStore take this same pair of EffectStore pointers and return void: four
    /// names with one signature, so only the name decides which routine runs, and a wrong name or
    /// swapped arguments both still compile.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(EffectStore* effectStore, EffectStore* otherEffectStore);

    /// <summary>
    /// ElementList* also heads b with an Element* and c alone; the uint here means an int variable
    /// needs a cast, while a constant such as 10 converts implicitly.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ElementList* elementList, uint value);

    /// <summary>
    /// Returns Record48*, the type that the three-pointer Record48 overloads of a and b, which end
    /// in an EmptyTag*, also return.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Record48* a(EmptyTag* emptyTag, uint value);

    /// <summary>
    /// EntryBuffer* also appears in larger overloads of a: as the result of a(BlockSpan*, uint) and
    /// as the middle pair after an EntryList* in a form closed by an AllocationTag.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(EntryBuffer* entryBuffer, EntryBuffer* otherEntryBuffer);

    /// <summary>
    /// The only same-typed pair overload of a here that returns its own type, so calls nest: a(a(x,
    /// y), z) type-checks with three EntryList2 pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern EntryList2* a(EntryList2* entryList2, EntryList2* otherEntryList2);

    /// <summary>
    /// Handle* leads both this overload and the four-argument one with Cursor3*, NativeLock* and
    /// NativeToken*; both return ResultRef*, which the FrameContext overloads of a take as a
    /// parameter. d(Handle*) takes the same first argument alone and returns int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ResultRef* a(Handle* handle, FrameTail* frameTail);

    /// <summary>
    /// bwo, bwt and bxm also take an ItemList* first; bwt differs from this call by a uint placed
    /// before the ItemRef*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ItemList* itemList, ItemRef* itemRef);

    /// <summary>
    /// ItemRef*, ItemVector*, SlotList* and BlockVector* each have a bool-returning overload with a
    /// ByteBuffer*, so the first argument's static type alone picks among them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool a(ItemRef* itemRef, ByteBuffer* byteBuffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool a(ItemVector* itemVector, ByteBuffer* byteBuffer);

    /// <summary>
    /// The LinkRef* returned here is the parameter type of a(NodeBuffer2*, LinkRef*);
    /// b(LinkHandle*) takes the same handle alone and returns void*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LinkRef* a(LinkHandle* linkHandle, IndexPair* indexPair);

    /// <summary>
    /// short* points at 16-bit signed values, so an int* or char* argument does not convert; the
    /// caller passes the address of a short.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* a(LinkTable* linkTable, short* valuePointer);

    /// <summary>
    /// ElementRef2** points to an ElementRef2* slot: the caller passes &amp;p for a local
    /// ElementRef2* p, or a position inside an array of such pointers, never p itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* a(ListCore* listCore, ElementRef2** elementRef2);

    /// <summary>
    /// Returns EntryPtr*, the type that a(NodeListBuffer*, EntryPtr*) takes second, so this result
    /// can be handed straight to that call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern EntryPtr* a(ListRef* listRef, IntRef* intRef);

    /// <summary>
    /// CopyNativeEntry takes the same two NativeEntry pointers, so the name alone separates the two
    /// calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(NativeEntry* nativeEntry, NativeEntry* otherNativeEntry);

    /// <summary>
    /// Matrix4* appears only here and as the first parameter of bni, which pairs it with a
    /// MatrixResult* and a CharBuffer2*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(NativeHandle* nativeHandle, Matrix4* matrix4);

    /// <summary>
    /// CopyNativeRecord has this exact parameter list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(NativeRecord* nativeRecord, NativeRecord* otherNativeRecord);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(NodeBuffer2* nodeBuffer2, LinkRef* linkRef);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(NodeListBuffer* nodeListBuffer, EntryPtr* entryPtr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(NodeRef* nodeRef, ElementRef2* elementRef2);

    /// <summary>
    /// With the one-argument a(NodeRef*), three overloads share the NodeRef* first parameter; the
    /// second argument, absent, an ElementRef2* or another NodeRef*, picks among them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(NodeRef* nodeRef, NodeRef* otherNodeRef);

    /// <summary>
    /// ObjectArray* and ObjectArrayRef* are distinct: the first pairs with ItemA** in b, the second
    /// with ItemB** in b, clz and AssignRange, and each has its own e overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ObjectArray* objectArray, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ObjectArrayRef* objectArrayRef, uint value);

    /// <summary>
    /// A bool result like the other ByteBuffer* overloads; dcz, DisposeSlotList and the
    /// SlotList-returning overload of a also take a SlotList* first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool a(SlotList* slotList, ByteBuffer* byteBuffer);

    /// <summary>
    /// ValueList* also heads b with an Item24* and dwa with a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ValueList* valueList, ValueList* otherValueList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(LabeledFloatLists* labeledFloatLists, uint value);

    /// <summary>
    /// Here the allocator comes first and a single LabeledBlocks* second, while the three- and
    /// four-argument LabeledBlocks overloads put the allocator last; since the two types differ, a
    /// call written in the wrong order fails to compile.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(LabeledBlocksAllocator* labeledBlocksAllocator, LabeledBlocks* labeledBlocks);

    /// <summary>
    /// Both arguments share one type, so swapping them still compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(aol* aol, aol* otherAol);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(WallTransformVector* wallTransformVector, uint value);

    /// <summary>
    /// The float member of the numeric group: long and ulong convert implicitly to float, so
    /// a(someLong, buffer) binds here and 16777217L arrives as 16777216, while a double argument
    /// matches no overload and does not compile.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(float value, ByteBuffer* byteBuffer);

    /// <summary>
    /// The only numeric overload that returns bool: a(5, buffer) lands here because 5 is an int,
    /// while a(5u, buffer) lands on the uint overload, which returns nothing, so changing a
    /// literal's suffix changes whether a result exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool a(int value, ByteBuffer* byteBuffer);

    /// <summary>
    /// A byte or sbyte argument binds here, since short is the best target among short, int, uint
    /// and float; a char does not, because char has no implicit conversion to short, so a('A',
    /// buffer) reaches the int overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(short value, ByteBuffer* byteBuffer);

    /// <summary>
    /// WriteUInt32 has this same parameter list; a ushort argument binds to the int overload of a,
    /// not here, because C# prefers the signed target int over uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(uint value, ByteBuffer* byteBuffer);

    /// <summary>
    /// a(0u, null) is ambiguous between this and the ByteBuffer* overload, because null converts to
    /// both pointer types; a cast on null resolves it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(uint value, Item16* item16);

    /// <summary>
    /// Two int constants such as a(2, 3) convert to uint and reach here, but int variables do not,
    /// and no other a has two numeric parameters, so such a call fails to compile without casts.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* a(uint value, uint otherValue);

    /// <summary>
    /// Catch-all for a pointer with a uint: every pointer type converts implicitly to void*, so a
    /// ByteBuffer* or Record48* with a uint binds here; e(ByteBuffer*, uint) and EnsureByteCapacity
    /// never take part because they have other names.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(void* memory, uint value);

    /// <summary>
    /// The int parameters, unlike the uint ones nearby, accept negative values without a cast, so
    /// a(core, -1, 0) compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* a(ArrayCore* arrayCore, int value, int otherValue);

    /// <summary>
    /// Worked case: a(text, bytes, 4u) with text a CharBuffer2* and bytes an sbyte* binds here and
    /// yields CharBuffer2*; if bytes is a byte* instead, no conversion to sbyte* exists, so the
    /// call falls through to a(void*, void*, uint), yields sbyte*, and code storing the result as
    /// CharBuffer2* stops compiling.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CharBuffer2* a(CharBuffer2* charBuffer2, sbyte* valuePointer, uint value);

    /// <summary>
    /// A char literal such as 'x' does not convert implicitly to sbyte, so the last argument has to
    /// be written (sbyte)'x'; an int constant from -128 to 127 converts on its own. b(CharBuffer2*,
    /// sbyte) takes the same buffer and value without the uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(CharBuffer2* charBuffer2, uint value, sbyte otherValue);

    /// <summary>
    /// Returns the same Chunk* type it takes first, so the result fits back into another call of
    /// this overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Chunk* a(Chunk* chunk, uint value, BufferCursor2* bufferCursor2);

    /// <summary>
    /// UninitCopyElement20Range and the four-argument Element20 overload also end in a RecordCell*,
    /// so RecordCell* pairs with Element20 wherever it appears here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Element20* a(Element20* element20, uint value, RecordCell* recordCell);

    /// <summary>
    /// DestroyElement48Span has this exact parameter list; both end in the BlockCell* that also
    /// closes the other Element48 range declarations.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(Element48* element48, Element48* otherElement48, BlockCell* blockCell);

    /// <summary>
    /// The ResultRef* here is the type returned by both Handle* overloads of a.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(FrameContext* frameContext, ResultRef* resultRef, CharBuffer2* charBuffer2);

    /// <summary>
    /// Returns the same GroupList* type it takes first; ddj and DisposeGroupList take a GroupList*
    /// alone.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern GroupList* a(GroupList* groupList, uint value, NativeCellList* nativeCellList);

    /// <summary>
    /// dbf shares the ItemVector* and uint but takes a Vector34* third, so the third argument's
    /// type alone chooses between the two.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ItemVector* a(ItemVector* itemVector, uint value, ItemPool* itemPool);

    /// <summary>
    /// MapEntry* is also the fourth parameter of InsertMapNode.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(MapEntry* mapEntry, MapEntry* otherMapEntry, MapStorage* mapStorage);

    /// <summary>
    /// With a MemoryBlock* and an int, the third argument decides: null converts only to the
    /// pointer type, so a(block, 1, null) picks this overload and returns ItemCore*, while a(block,
    /// 1, 0) picks the int overload below and returns void*; in C#, unlike C++, the literal 0 never
    /// converts to a pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ItemCore* a(MemoryBlock* memoryBlock, int value, LabeledBlocksAllocator* labeledBlocksAllocator);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* a(MemoryBlock* memoryBlock, int value, int otherValue);

    /// <summary>
    /// NativeStoreViewB* also ends the three-pointer NativeItem overloads of a and b.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(NativeItem* nativeItem, NativeItem* otherNativeItem, NativeStoreViewB* nativeStoreViewB);

    /// <summary>
    /// Returns the same SlotList* type it takes first, with a uint and a BufferView2* after it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern SlotList* a(SlotList* slotList, uint value, BufferView2* bufferView2);

    /// <summary>
    /// The allocator trails here, as in the four-argument LabeledBlocks overload, whereas the
    /// two-argument form puts it first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(LabeledBlocks* labeledBlocks, LabeledBlocks* otherLabeledBlocks, LabeledBlocksAllocator* labeledBlocksAllocator);

    /// <summary>
    /// Returns LabeledFloatLists*, the type it takes first; its allocator is a
    /// LabeledFloatListsAllocator*, not the LabeledBlocksAllocator* of the LabeledBlocks overloads.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LabeledFloatLists* a(LabeledFloatLists* labeledFloatLists, uint value, LabeledFloatListsAllocator* labeledFloatListsAllocator);

    /// <summary>
    /// A bool result with an sbyte* and a signed int ahead of the ValueHolder*; cnn also takes a
    /// ValueHolder* and returns bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool a(sbyte* valuePointer, int value, ValueHolder* valueHolder);

    /// <summary>
    /// The three-argument catch-all: any two pointers plus a uint bind here when no exact overload
    /// matches, and the result is typed sbyte* whatever was passed; MoveMemory(void*, void*, uint)
    /// and CopyBlock have the same parameters but return nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* a(void* memory, void* otherMemory, uint value);

    /// <summary>
    /// b has this identical parameter list and the same BlockVector* result, so choosing a or b
    /// rests on the name alone, and three same-typed pointers mean the compiler will not catch
    /// arguments in the wrong order.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern BlockVector* a(BlockVector* blockVector, BlockVector* otherBlockVector, BlockVector* thirdBlockVector, ByteRange* byteRange);

    /// <summary>
    /// With a BoolBlock* first, the second argument picks the overload: another BoolBlock* selects
    /// this one and a uint the next; a null second argument picks this one, since null does not
    /// convert to uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern BoolBlock* a(BoolBlock* boolBlock, BoolBlock* otherBoolBlock, BoolBlock* thirdBoolBlock, ItemAllocatorBase* itemAllocatorBase);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern BoolBlock* a(BoolBlock* boolBlock, uint value, BoolBlock* otherBoolBlock, ItemAllocatorBase* itemAllocatorBase);

    /// <summary>
    /// Bounds3* is also the element type of ReallocAppendBounds, which takes a BlockList* first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Bounds3* a(Bounds3* bounds3, Bounds3* otherBounds3, Bounds3* thirdBounds3, BufferHandle2* bufferHandle2);

    /// <summary>
    /// e(Bucket*) is the only other declaration that takes a Bucket*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(Bucket* bucket, Bucket* otherBucket, Bucket* thirdBucket, SpanHeader* spanHeader);

    /// <summary>
    /// Buffer122* with two Point3* or two ints: a(buf, null, null, tag) picks this form and a(buf,
    /// 0, 0, tag) the next, since neither null nor 0 converts to the other form's parameter type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(Buffer122* buffer122, Point3* point3, Point3* otherPoint3, AllocationTag allocationTag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(Buffer122* buffer122, int value, int otherValue, AllocationTag allocationTag);

    /// <summary>
    /// ByteSink is passed by value rather than by pointer, so this argument is its own value, not
    /// an address.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ByteBuffer* byteBuffer, ByteSpan* byteSpan, ByteSink byteSink, sbyte* valuePointer);

    /// <summary>
    /// The two sbyte* arguments between the buffer and the tag have the same type, so their order
    /// is not checked.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ByteBuffer* byteBuffer, sbyte* valuePointer, sbyte* otherValuePointer, AllocationTag allocationTag);

    /// <summary>
    /// float* arguments are addresses of float values; a double* does not convert, and neither does
    /// a plain float.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ChannelTail* channelTail, float* valuePointer, float* otherValuePointer, AllocationTag allocationTag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(Element20* element20, Element20* otherElement20, Element20* thirdElement20, RecordCell* recordCell);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(Element48* element48, Element48* otherElement48, Element48* thirdElement48, BlockCell* blockCell);

    /// <summary>
    /// Element8, Element20 and Element48 each have a three-pointer overload closed by their own
    /// cell type, FloatCell*, RecordCell* or BlockCell*, and the cell type must match the element
    /// type or the call does not compile.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(Element8* element8, Element8* otherElement8, Element8* thirdElement8, FloatCell* floatCell);

    /// <summary>
    /// b has the same parameters but returns nothing; only this a form gives back an ElementRef2*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ElementRef2* a(ElementRef2* elementRef2, ElementRef2* otherElementRef2, ElementRef2* thirdElementRef2, MapRef* mapRef);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern EntryBuffer* a(EntryBuffer* entryBuffer, EntryBuffer* otherEntryBuffer, EntryBuffer* thirdEntryBuffer, BlockSpan* blockSpan);

    /// <summary>
    /// The four-argument forms closed by an AllocationTag differ in their first three types: here
    /// an EntryBuffer* and two EntryRecord*, next an EntryList* and two EntryBuffer*, so the
    /// pointer types pin down the overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(EntryBuffer* entryBuffer, EntryRecord* entryRecord, EntryRecord* otherEntryRecord, AllocationTag allocationTag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(EntryList* entryList, EntryBuffer* entryBuffer, EntryBuffer* otherEntryBuffer, AllocationTag allocationTag);

    /// <summary>
    /// The fourth parameter is the Allocator2* that a(Allocator2*, uint) takes first, and both
    /// return EntryRecord*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern EntryRecord* a(EntryRecord* entryRecord, EntryRecord* otherEntryRecord, EntryRecord* thirdEntryRecord, Allocator2* allocator2);

    /// <summary>
    /// Returns Group*, the type AllocateDescriptors also returns for a NativeListAllocator*;
    /// DisposeGroup takes one Group*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Group* a(Group* group, Group* otherGroup, Group* thirdGroup, NativeListAllocator* nativeListAllocator);

    /// <summary>
    /// Cursor3* and NativeToken* also appear in CreateMapNode and CreateTreeNode, in the same
    /// relative order.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ResultRef* a(Handle* handle, Cursor3* cursor3, NativeLock* nativeLock, NativeToken* nativeToken);

    /// <summary>
    /// Allocator16* closes this Item16 overload; bhs and a(uint, Item16*) take a single Item16* in
    /// other positions.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Item16* a(Item16* item16, Item16* otherItem16, Item16* thirdItem16, Allocator16* allocator16);

    /// <summary>
    /// b has this parameter list but returns void; since C# does not overload on return type alone,
    /// the two can exist only under different names.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ItemRef* a(ItemRef* itemRef, ItemRef* otherItemRef, ItemRef* thirdItemRef, ItemAllocator* itemAllocator);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern NativeEntry* a(NativeEntry* nativeEntry, NativeEntry* otherNativeEntry, NativeEntry* thirdNativeEntry, NativeEntryView* nativeEntryView);

    /// <summary>
    /// b with the same three NativeHandle pointers and a CountRef* returns void, while this one
    /// returns NativeHandle*; b with two handles and e with one take the handle in smaller sets.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern NativeHandle* a(NativeHandle* nativeHandle, NativeHandle* otherNativeHandle, NativeHandle* thirdNativeHandle, CountRef* countRef);

    /// <summary>
    /// b has this exact parameter list and also returns NativeItem*, so the compiler cannot tell
    /// the two apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern NativeItem* a(NativeItem* nativeItem, NativeItem* otherNativeItem, NativeItem* thirdNativeItem, NativeStoreViewB* nativeStoreViewB);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern NativeRecord* a(NativeRecord* nativeRecord, NativeRecord* otherNativeRecord, NativeRecord* thirdNativeRecord, NativeRecordListView* nativeRecordListView);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Point3* a(Point3* point3, Point3* otherPoint3, Point3* thirdPoint3, Allocator4* allocator4);

    /// <summary>
    /// A Point3* with either two Record48* or two ints before the tag; a pair of nulls selects this
    /// form and a pair of int constants the next.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(Point3* point3, Record48* record48, Record48* otherRecord48, AllocationTag allocationTag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(Point3* point3, int value, int otherValue, AllocationTag allocationTag);

    /// <summary>
    /// b has this parameter list and result type too.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Record48* a(Record48* record48, Record48* otherRecord48, Record48* thirdRecord48, EmptyTag* emptyTag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(LabeledBlocks* labeledBlocks, LabeledBlocks* otherLabeledBlocks, LabeledBlocks* thirdLabeledBlocks, LabeledBlocksAllocator* labeledBlocksAllocator);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(LabeledFloatLists* labeledFloatLists, LabeledFloatLists* otherLabeledFloatLists, LabeledFloatLists* thirdLabeledFloatLists, LabeledFloatListsAllocator* labeledFloatListsAllocator);

    /// <summary>
    /// b takes the same four arguments and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern DoublePairEntry* a(DoublePairEntry* doublePairEntry, DoublePairEntry* otherDoublePairEntry, DoublePairEntry* thirdDoublePairEntry, DoublePairEntryAllocator* doublePairEntryAllocator);

    /// <summary>
    /// The parameter named a shares its name with the method and with the last part of its type
    /// name; in a declaration without a body this changes nothing for callers, except that a named
    /// argument is written a: value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ItemFloatPairRecord.a* a, ItemFloatPairRecord.a* otherA, ItemFloatPairRecord.a* thirdA, FloatPairAllocator* floatPairAllocator);

    /// <summary>
    /// ArgBlock is the only by-value parameter, between two pointers; FrameTail* also appears with
    /// a Handle* in the two-argument overload that returns ResultRef*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(FrameContext* frameContext, FrameRef* frameRef, ArgBlock argBlock, FrameTail* frameTail, ResultRef* resultRef);

    /// <summary>
    /// This and the next two overloads share one shape, two pointers, a bool, a third pointer and a
    /// Flag by value; the first argument, a LinkTable*, a ListCore* or a QueueHandle2*, chooses
    /// among them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(LinkTable* linkTable, TreeNodeRef* treeNodeRef, bool flag, IndexPair* indexPair, Flag otherFlag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(ListCore* listCore, ox* ox, bool flag, IntRef* intRef, Flag otherFlag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(QueueHandle2* queueHandle2, ow* ow, bool flag, ShortRef* shortRef, Flag otherFlag);

    /// <summary>
    /// Every declaration here that takes both states puts AllocatorStateB before AllocatorStateA;
    /// the first three arguments share one element type and the fourth is the allocator or view for
    /// it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Element* a(Element* element, Element* otherElement, Element* thirdElement, ElementIterator* elementIterator, AllocatorStateB allocatorStateB, AllocatorStateA allocatorStateA);

    /// <summary>
    /// AllocatorBase* is unrelated to ItemAllocatorBase*, which the BoolBlock overloads take.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Entry* a(Entry* entry, Entry* otherEntry, Entry* thirdEntry, AllocatorBase* allocatorBase, AllocatorStateB allocatorStateB, AllocatorStateA allocatorStateA);

    /// <summary>
    /// b has the same six parameters and also returns NativeIndexItem*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern NativeIndexItem* a(NativeIndexItem* nativeIndexItem, NativeIndexItem* otherNativeIndexItem, NativeIndexItem* thirdNativeIndexItem, NativeIndexView* nativeIndexView, AllocatorStateB allocatorStateB, AllocatorStateA allocatorStateA);

    /// <summary>
    /// Three uint values and two sbyte pointers with an Allocator by value last; the uint result
    /// cannot be negative, so subtracting from it wraps instead of going below 0 in unchecked code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint a(sbyte* valuePointer, uint value, uint otherValue, sbyte* otherValuePointer, uint thirdValue, Allocator allocator);

    /// <summary>
    /// Returns Vector34*, the pointer type that AssignVector, CopyVectorRange and dbf also take;
    /// VectorHeader2* is shared with CopyVectorRange.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Vector34* AllocateBuffer(VectorHeader2* vectorHeader2, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Group* AllocateDescriptors(NativeListAllocator* nativeListAllocator, uint value);

    /// <summary>
    /// An int result from a RootRef*; CreateTreeNode also takes a RootRef* first but returns
    /// ValuePtr*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AllocateHeadNode(RootRef* rootRef);

    /// <summary>
    /// AllocateRaw and due have this same uint-to-void* signature. A void* result has to be cast to
    /// a typed pointer before it can be dereferenced, indexed or advanced, since C# allows no
    /// arithmetic on void*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* AllocateMemory(uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* AllocateRaw(uint value);

    /// <summary>
    /// FloatList* is taken alone by ReleaseFloatList and TidyFloatList and with a FloatPair2* by
    /// EmplaceBackFloatPair; FloatPairVector is a different type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AssignFloatList(FloatList* floatList, FloatList* otherFloatList);

    /// <summary>
    /// FrameBuffer* is taken alone by ReleaseFrameBuffer and TidyFrameBuffer, and with two
    /// FrameItem* by EmplaceReallocateFrameItem.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AssignFrameBuffer(FrameBuffer* frameBuffer, FrameBuffer* otherFrameBuffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AssignList(AqTreeList* aqTreeList, AqTreeList* otherAqTreeList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AssignNativeLock();

    /// <summary>
    /// The two ItemB** arguments have the same type, so their order is not checked; clz and one
    /// overload of b take a single ItemB** after the same ObjectArrayRef*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AssignRange(ObjectArrayRef* objectArrayRef, ItemB** itemB, ItemB** otherItemB, AllocationTag allocationTag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AssignVector(Vector34* vector34, Vector34* otherVector34);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void au();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void av();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void aw();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ax();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(ArrayHeader* arrayHeader);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(BlockRef2* blockRef2);

    /// <summary>
    /// DestroyBlock has this parameter list as well.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(BlockVector* blockVector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(ByteBuffer* byteBuffer);

    /// <summary>
    /// DisposeChannelTail takes the same single ChannelTail*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(ChannelTail* channelTail);

    /// <summary>
    /// DestroyEffectStore and ReleaseEffectStore also take a single EffectStore*, and bpk takes one
    /// to return a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(EffectStore* effectStore);

    /// <summary>
    /// DestroyElement8Vector takes the same Element8Vector*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(Element8Vector* element8Vector);

    /// <summary>
    /// c(GuardBase*) takes the same single argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(GuardBase* guardBase);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* b(LinkHandle* linkHandle);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* b(ListRef* listRef);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(NativeEntry* nativeEntry);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(NativeRecord* nativeRecord);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(Point3* point3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(RawPointer* rawPointer);

    /// <summary>
    /// From here through vq, each of these b overloads returns the pointer type it takes, so one
    /// call's result can be passed straight back into the same overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern vh* b(vh* vh);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern vi* b(vi* vi);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern vj* b(vj* vj);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern vk* b(vk* vk);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern vl* b(vl* vl);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern vm* b(vm* vm);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern vn* b(vn* vn);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern vo* b(vo* vo);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern vp* b(vp* vp);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern vq* b(vq* vq);

    /// <summary>
    /// The only b here that returns int; StringTreeBase* appears nowhere else, and c takes a
    /// StringTreeIterator3*, a different type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int b(StringTreeBase* stringTreeBase);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(BlockRef* blockRef, BlockRef* otherBlockRef);

    /// <summary>
    /// CopyBlockVector and djy take this same pair of BlockVector pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(BlockVector* blockVector, BlockVector* otherBlockVector);

    /// <summary>
    /// cbs has this exact parameter list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(ByteBuffer* byteBuffer, sbyte* valuePointer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(CharBuffer2* charBuffer2, sbyte value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(EffectStore* effectStore, EffectStore* otherEffectStore);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(ElementList* elementList, Element* element);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(ElementRef2* elementRef2, ElementRef2* otherElementRef2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(NativeHandle* nativeHandle, NativeHandle* otherNativeHandle);

    /// <summary>
    /// ItemA** is the address of an ItemA* slot, as in MoveMemory(ItemA**, ItemA**, uint).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(ObjectArray* objectArray, ItemA** itemA);

    /// <summary>
    /// clz has exactly this parameter list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(ObjectArrayRef* objectArrayRef, ItemB** itemB);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(Point3* point3, Point3* otherPoint3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(Record48* record48, Record48* otherRecord48);

    /// <summary>
    /// cls has exactly this parameter list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(RefStack* refStack, NativeBlock** nativeBlock);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(ValueList* valueList, Item24* item24);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(Vector* vector, Entry* entry);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(FloatPairVector* floatPairVector, ItemFloatPairRecord.a* a);

    /// <summary>
    /// WallAnalysisInput.a and WallAnalysisInput.Item are two different types under the same outer
    /// name: this b takes the first, CopyTransformRangeFull and EmplaceTransformCore the second.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(WallTransformVector* wallTransformVector, WallAnalysisInput.a* a);

    /// <summary>
    /// Same three arguments as a(CharBuffer2*, sbyte*, uint) but no result, so code that uses the
    /// returned value needs the a form.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(CharBuffer2* charBuffer2, sbyte* valuePointer, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern BlockVector* b(BlockVector* blockVector, BlockVector* otherBlockVector, BlockVector* thirdBlockVector, ByteRange* byteRange);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(ElementRef2* elementRef2, ElementRef2* otherElementRef2, ElementRef2* thirdElementRef2, MapRef* mapRef);

    /// <summary>
    /// Item24 appears here with a TableSlot* and singly in b(ValueList*, Item24*).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Item24* b(Item24* item24, Item24* otherItem24, Item24* thirdItem24, TableSlot* tableSlot);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(ItemRef* itemRef, ItemRef* otherItemRef, ItemRef* thirdItemRef, ItemAllocator* itemAllocator);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(NativeHandle* nativeHandle, NativeHandle* otherNativeHandle, NativeHandle* thirdNativeHandle, CountRef* countRef);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern NativeItem* b(NativeItem* nativeItem, NativeItem* otherNativeItem, NativeItem* thirdNativeItem, NativeStoreViewB* nativeStoreViewB);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Point3* b(Point3* point3, Point3* otherPoint3, Point3* thirdPoint3, Allocator4* allocator4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Record48* b(Record48* record48, Record48* otherRecord48, Record48* thirdRecord48, EmptyTag* emptyTag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b(DoublePairEntry* doublePairEntry, DoublePairEntry* otherDoublePairEntry, DoublePairEntry* thirdDoublePairEntry, DoublePairEntryAllocator* doublePairEntryAllocator);

    /// <summary>
    /// Three sbyte* arguments of one type and an sbyte* result; the compiler does not check the
    /// argument order.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* b(sbyte* valuePointer, sbyte* otherValuePointer, sbyte* thirdValuePointer, ByteRef* byteRef);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern NativeIndexItem* b(NativeIndexItem* nativeIndexItem, NativeIndexItem* otherNativeIndexItem, NativeIndexItem* thirdNativeIndexItem, NativeIndexView* nativeIndexView, AllocatorStateB allocatorStateB, AllocatorStateA allocatorStateA);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void b4();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bg();

    /// <summary>
    /// Takes two CharBuffer2 pointers and returns nothing, like CopyCharBuffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bgy(CharBuffer2* charBuffer2, CharBuffer2* otherCharBuffer2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bh();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bhs(Buffer16* buffer16, uint value, Item16* item16);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bi();

    /// <summary>
    /// bir has this exact parameter list, an EntryList2* before two NativeHandle pointers, so the
    /// name alone separates them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void biq(EntryList2* entryList2, NativeHandle* nativeHandle, NativeHandle* otherNativeHandle);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bir(EntryList2* entryList2, NativeHandle* nativeHandle, NativeHandle* otherNativeHandle);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bj();

    /// <summary>
    /// Any pointer converts implicitly to the void* parameter, so this accepts whatever pointer is
    /// passed and returns a CharBuffer2*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CharBuffer2* bjp(void* memory);

    /// <summary>
    /// c(CharBuffer2*, uint) has this same parameter list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bnb(CharBuffer2* charBuffer2, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bni(Matrix4* matrix4, MatrixResult* matrixResult, CharBuffer2* charBuffer2);

    /// <summary>
    /// CopyText has this exact parameter list, an sbyte* and a uint twice.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bnq(sbyte* valuePointer, uint value, sbyte* otherValuePointer, uint otherValue);

    /// <summary>
    /// bpc, bpk, bqc and bqi each take one pointer and return a uint: bpc(w) - n with an int
    /// variable n is a long, but bpc(w) - 1 stays uint and wraps to 4294967295 when bpc(w) is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint bpc(Writer12* writer12);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint bpk(EffectStore* effectStore);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint bqc(ContourBuffer* contourBuffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint bqi(Writer40* writer40);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bs();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bt();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bw();

    /// <summary>
    /// bwo, bwt and bxm share the ItemList* first parameter with a(ItemList*, ItemRef*).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bwo(ItemList* itemList, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bwt(ItemList* itemList, uint value, ItemRef* itemRef);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bxm(ItemList* itemList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void bxr(ChannelTail* channelTail, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void by();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* c(ChainHandle* chainHandle);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void c(Element20Vector* element20Vector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void c(Element48Vector* element48Vector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void c(ElementList* elementList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void c(EntryList2* entryList2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void c(GuardBase* guardBase);

    /// <summary>
    /// This c returns uint, while the other one-argument c overloads return nothing or void*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint c(ItemRef* itemRef);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void c(RefList* refList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void c(StringTreeIterator3* stringTreeIterator3);

    /// <summary>
    /// The two-argument c overloads each pair a pointer with a uint, and c has no void* catch-all,
    /// so a pointer type not listed does not compile.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void c(BoolList* boolList, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void c(CharBuffer2* charBuffer2, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void c(EntryList2* entryList2, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void c(ItemVector* itemVector, uint value);

    /// <summary>
    /// Returns the same ElementRef2* type it takes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ElementRef2* cbi(ElementRef2* elementRef2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void cbs(ByteBuffer* byteBuffer, sbyte* valuePointer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* cbx(CharBuffer2* charBuffer2);

    /// <summary>
    /// cdb has this exact parameter list, and its two ElementRef2 pointers share one type, so
    /// neither the name nor the argument order is checked.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void cda(AqTreeList* aqTreeList, ElementRef2* elementRef2, ElementRef2* otherElementRef2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void cdb(AqTreeList* aqTreeList, ElementRef2* elementRef2, ElementRef2* otherElementRef2);

    /// <summary>
    /// PushBackFloat has this exact parameter list; the float* means the caller passes &amp;value
    /// for a float local or a pointer into a float array.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void chq(ChannelTail* channelTail, float* valuePointer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void cjz(BoolList* boolList, BoolList* otherBoolList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void cls(RefStack* refStack, NativeBlock** nativeBlock);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void clz(ObjectArrayRef* objectArrayRef, ItemB** itemB);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool cnn(ValueHolder* valueHolder, ByteBuffer* byteBuffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CompareBuffers(CharBuffer2* charBuffer2, CharBuffer2* otherCharBuffer2);

    /// <summary>
    /// ConstructAtEndElement20 takes one Element20* after the vector, whereas
    /// EmplaceReallocateElement20 takes two.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ConstructAtEndElement20(Element20Vector* element20Vector, Element20* element20);

    /// <summary>
    /// NodeRange* comes first here but last in DestroyPairItems and UninitializedCopyPairItems; the
    /// types differ, so a call in the wrong order fails to compile.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ConstructPairItem(NodeRange* nodeRange, PairItem* pairItem);

    /// <summary>
    /// MoveMemory(void*, void*, uint) has this same parameter list and also returns nothing, so the
    /// name alone chooses between them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyBlock(void* memory, void* otherMemory, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyBlockVector(BlockVector* blockVector, BlockVector* otherBlockVector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyCharBuffer(CharBuffer2* charBuffer2, CharBuffer2* otherCharBuffer2);

    /// <summary>
    /// ComponentBase and ComponentBaseB are distinct types with parallel routines: Copy, Destroy
    /// and Reset for the first, Init, Destroy and Reset for the second.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyComponentBase(ComponentBase* componentBase, ComponentBase* otherComponentBase);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyConstructElement48(Element48* element48, Element48* otherElement48);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyConstructRecord(RecordItem* recordItem, RecordItem* otherRecordItem);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyEffectStore(EffectStore* effectStore, EffectStore* otherEffectStore);

    /// <summary>
    /// Follows the six-argument pattern: three FloatPair2 pointers of one type, an
    /// ObjectAllocator*, then the B and A states.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern FloatPair2* CopyFloatPairsWithState(FloatPair2* floatPair2, FloatPair2* otherFloatPair2, FloatPair2* thirdFloatPair2, ObjectAllocator* objectAllocator, AllocatorStateB allocatorStateB, AllocatorStateA allocatorStateA);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyFrameItem(FrameItem* frameItem, FrameItem* otherFrameItem);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyIndexEntry(IndexEntry* indexEntry, IndexEntry* otherIndexEntry);

    /// <summary>
    /// Unlike most range declarations here, which return the element pointer type, this one returns
    /// nothing, and its fourth argument is an Observer*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyIndexEntryRange(IndexEntry* indexEntry, IndexEntry* otherIndexEntry, IndexEntry* thirdIndexEntry, Observer* observer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyInt2Vector(Int2Vector* int2Vector, Int2Vector* otherInt2Vector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyItemVector(ItemVector* itemVector, ItemVector* otherItemVector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyListBlockA(ListBlockA* listBlockA, ListBlockA* otherListBlockA);

    /// <summary>
    /// char in C# is 16 bits, so the returned char* advances 2 bytes per element: result + 3 lies 6
    /// bytes past result. sbyte* buffers do not convert to char*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern char* CopyMemory(char* valuePointer, char* otherValuePointer, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyNativeEntry(NativeEntry* nativeEntry, NativeEntry* otherNativeEntry);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyNativeItem(NativeItem* nativeItem, NativeItem* otherNativeItem);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyNativeRecord(NativeRecord* nativeRecord, NativeRecord* otherNativeRecord);

    /// <summary>
    /// Node12Slot is not Node12, which FillNode12s takes; DestroyNode12Slot takes the slot type
    /// alone.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyNode12Slot(Node12Slot* node12Slot, Node12Slot* otherNode12Slot);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyPairItem(PairItem* pairItem, PairItem* otherPairItem);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyPairList(PairList* pairList, PairList* otherPairList);

    /// <summary>
    /// Six-argument pattern with TransformPairRecord.Item pointers and a PairAllocator*;
    /// TransformPairRecord.Item is not WallAnalysisInput.Item, so this and CopyTransformRangeFull
    /// cannot be swapped.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern TransformPairRecord.Item* CopyPairRangeFull(TransformPairRecord.Item* item, TransformPairRecord.Item* otherItem, TransformPairRecord.Item* thirdItem, PairAllocator* pairAllocator, AllocatorStateB allocatorStateB, AllocatorStateA allocatorStateA);

    /// <summary>
    /// The void* parameters accept pointers of any two types, so any pair compiles here;
    /// DestroyPointerPair takes one such void*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyPointerPair(void* memory, void* otherMemory);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopySubDataB(SubDataB* subDataB, SubDataB* otherSubDataB);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyText(sbyte* valuePointer, uint value, sbyte* otherValuePointer, uint otherValue);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern WallAnalysisInput.Item* CopyTransformRangeFull(WallAnalysisInput.Item* item, WallAnalysisInput.Item* otherItem, WallAnalysisInput.Item* thirdItem, TransformAllocator* transformAllocator, AllocatorStateB allocatorStateB, AllocatorStateA allocatorStateA);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyTreeList(AqTreeList* aqTreeList, AqTreeList* otherAqTreeList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Vector34* CopyVectorRange(Vector34* vector34, Vector34* otherVector34, Vector34* thirdVector34, VectorHeader2* vectorHeader2);

    /// <summary>
    /// VectorBuffer.VertexRecord is also what PushRecord takes with a RecordList*; only this
    /// routine pairs it with a RecordSpan*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern VectorBuffer.VertexRecord* CopyVertexRangeFull(VectorBuffer.VertexRecord* vertexRecord, VectorBuffer.VertexRecord* otherVertexRecord, VectorBuffer.VertexRecord* thirdVertexRecord, RecordSpan* recordSpan, AllocatorStateB allocatorStateB, AllocatorStateA allocatorStateA);

    /// <summary>
    /// The MapNode* returned here matches the last parameter of InsertMapNode and the second of
    /// ReleaseMapNode.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern MapNode* CreateMapNode(MapNodeAllocator* mapNodeAllocator, Cursor3* cursor3, RefSlot* refSlot, NativeToken* nativeToken);

    /// <summary>
    /// The ValuePtr* returned here matches the last parameter of InsertTreeNode.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ValuePtr* CreateTreeNode(RootRef* rootRef, Cursor3* cursor3, RefSlot* refSlot, NativeToken* nativeToken);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void cti(EffectStore* effectStore, EffectStore* otherEffectStore);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void cub(ContourBuffer* contourBuffer, ContourBuffer* otherContourBuffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void cxh(IndexTriple* indexTriple);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void d(Box* box);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int d(Handle* handle);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CharBuffer2* d(CharBuffer2* charBuffer2, sbyte* valuePointer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void d1();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void d5();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void d6();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void d7();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void d8();

    /// <summary>
    /// Differs from a(ItemVector*, uint, ItemPool*) only in the third argument's type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dbf(ItemVector* itemVector, uint value, Vector34* vector34);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dbi(ItemVector* itemVector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dc();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dcz(SlotList* slotList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ddj(GroupList* groupList);

    /// <summary>
    /// An Element20* argument selects this form and every other pointer type converts to void* and
    /// selects the next; a null first argument picks this form, because Element20* is a more
    /// specific target than void*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DeleteSized(Element20* element20, uint value);

    /// <summary>
    /// FreeMemory and a(void*, uint) share this void*-and-uint parameter list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DeleteSized(void* memory, uint value);

    /// <summary>
    /// DestroyList has this exact parameter list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyAqTreeList(AqTreeList* aqTreeList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyBlock(BlockVector* blockVector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyBoolList(BoolList* boolList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyComponentBase(ComponentBase* componentBase);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyComponentBaseB(ComponentBaseB* componentBaseB);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyEffectStore(EffectStore* effectStore);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyElement48Span(Element48* element48, Element48* otherElement48, BlockCell* blockCell);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyElement8Vector(Element8Vector* element8Vector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyList(AqTreeList* aqTreeList);

    /// <summary>
    /// MaterialPart and MeshPart are different types, and ArrayKeyA, ArrayKeyB and ArrayKeyC are
    /// three distinct key types, one per Fill or Destroy routine that takes them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyMaterialParts(MaterialPart* materialPart, MaterialPart* otherMaterialPart, ArrayKeyB* arrayKeyB);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyNode12Slot(Node12Slot* node12Slot);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyPairItems(PairItem* pairItem, PairItem* otherPairItem, NodeRange* nodeRange);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyPointerPair(void* memory);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyPoints(Point3* point3);

    /// <summary>
    /// DestroyRecordItem has this exact parameter list; InitRecord and CopyConstructRecord take the
    /// same RecordItem type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyRecord(RecordItem* recordItem, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyRecordItem(RecordItem* recordItem, uint value);

    /// <summary>
    /// IndexPointer* is also the first parameter of PushBackElement.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyStorage(IndexPointer* indexPointer);

    /// <summary>
    /// The Dispose routines each take one pointer to their own list type; none accepts void*, so
    /// the argument's static type must match exactly.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeBlockList(BlockList* blockList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeBucketRange(BucketRange* bucketRange);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeCellList(CellList* cellList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeChannelTail(ChannelTail* channelTail);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeChunkList(ChunkList* chunkList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeEntryList(EntryList3* entryList3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeGroup(Group* group);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeGroupList(GroupList* groupList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeItemVector(ItemVector* itemVector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeNativeEntry(NativeEntry* nativeEntry);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeNativeEntryList(NativeEntryList* nativeEntryList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeNativeRecord(NativeRecord* nativeRecord);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeNativeRecordList(NativeRecordList* nativeRecordList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DisposeSlotList(SlotList* slotList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void djy(BlockVector* blockVector, BlockVector* otherBlockVector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void @do();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dp();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dq();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dqg(RefList* refList, Pointer8* pointer8);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dr();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dt();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void du();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* due(uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dv();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dvz(UintList* uintList, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dw();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void dwa(ValueList* valueList, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void e(Bucket* bucket);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void e(NativeHandle* nativeHandle);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ElementRef2* e(NodeRef* nodeRef);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void e(ObjectArray* objectArray);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void e(ObjectArrayRef* objectArrayRef);

    /// <summary>
    /// EnsureByteCapacity has this exact parameter list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void e(ByteBuffer* byteBuffer, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void eif(SlotContainer* slotContainer, SlotPointer* slotPointer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void elu(LabeledFloatLists* labeledFloatLists, LabeledFloatLists* otherLabeledFloatLists);

    /// <summary>
    /// EmplaceBackElement8Alt has this exact parameter list, so only the name separates them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void EmplaceBackElement8(Element8Vector* element8Vector, Element8* element8);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void EmplaceBackElement8Alt(Element8Vector* element8Vector, Element8* element8);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void EmplaceBackFloatPair(FloatList* floatList, FloatPair2* floatPair2);

    /// <summary>
    /// The EmplaceReallocate routines take their container first and then two pointers of one
    /// element type, whose order the compiler cannot check.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void EmplaceReallocateElement20(Element20Vector* element20Vector, Element20* element20, Element20* otherElement20);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void EmplaceReallocateElement48(Element48Vector* element48Vector, Element48* element48, Element48* otherElement48);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void EmplaceReallocateFrameItem(FrameBuffer* frameBuffer, FrameItem* frameItem, FrameItem* otherFrameItem);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void EmplaceReallocatePairItem(PairList* pairList, PairItem* pairItem, PairItem* otherPairItem);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void EmplaceTransformCore(TransformVector* transformVector, WallAnalysisInput.Item* item);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void emw(FloatPairVector* floatPairVector, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void EnsureByteCapacity(ByteBuffer* byteBuffer, uint value);

    /// <summary>
    /// FreeTreeLink has this exact parameter list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void EraseTreeLink(TreeLinkRef* treeLinkRef);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void f(BlockEntry* blockEntry);

    /// <summary>
    /// Returns the same MeshPart* type it takes first, as FillNode12s does with Node12*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern MeshPart* FillMeshParts(MeshPart* meshPart, uint value, ArrayKeyA* arrayKeyA);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Node12* FillNode12s(Node12* node12, uint value, ArrayKeyC* arrayKeyC);

    /// <summary>
    /// Like every parameterless void method declared here, its signature matches the
    /// delegate*&lt;void&gt; element type of the stack tables, so &amp;FinalizeModule is a valid
    /// value for an entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FinalizeModule();

    /// <summary>
    /// ListBlockB through ListBlockE each have one Free routine; ListBlockA has Copy and Release
    /// instead, and ListBlockE also has MoveListBlockE.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeListBlockB(ListBlockB* listBlockB);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeListBlockC(ListBlockC* listBlockC);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeListBlockD(ListBlockD* listBlockD);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeListBlockE(ListBlockE* listBlockE);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeMemory(void* memory, uint value);

    /// <summary>
    /// RecordList* also heads ReallocateRecords and PushRecord.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeRecordList(RecordList* recordList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeTreeLink(TreeLinkRef* treeLinkRef);

    /// <summary>
    /// The only declaration here that returns a managed object reference; ReleaseLockObject takes
    /// no argument, so no signature ties a release to a particular returned object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern object GetLockObject();

    /// <summary>
    /// This and HasPerProcessState take no arguments, so whatever they report is not passed in by
    /// the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool HasNativeState();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool HasPerProcessState();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitBlockEntry(BlockEntry* blockEntry);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitChannelHeader(ChannelHeader* channelHeader);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitComponentBaseB(ComponentBaseB* componentBaseB);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitElement48(Element48* element48);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitFrameItem(FrameItem* frameItem);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitializeCharBuffer(CharBuffer2* charBuffer2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitializeDefaultDomain();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitRecord(RecordItem* recordItem);

    /// <summary>
    /// MapNodeGuard is passed by value between two pointers; InsertTreeNode has the same five-part
    /// shape of two pointers, a by-value argument and two more pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InsertMapNode(MapTable* mapTable, MapCursor* mapCursor, MapNodeGuard mapNodeGuard, MapEntry* mapEntry, MapNode* mapNode);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InsertTreeNode(NodeRef2* nodeRef2, SlotRef* slotRef, TreeRef2 treeRef2, BlockRef3* blockRef3, ValuePtr* valuePtr);

    /// <summary>
    /// The callback is a managed function pointer taking a void* and returning nothing: the caller
    /// passes &amp;M for a static void M(void*), and a lambda, an instance method or a delegate
    /// object cannot be used there.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InvokeWithBufferCore(void* memory, uint value, uint otherValue, delegate*<void*, void> callback);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void j();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void l();

    /// <summary>
    /// The two LookupNode overloads differ in their first two parameter types and share the
    /// CharBuffer2* last, so a MapRef2* with a MapViewHandle* matches neither.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void LookupNode(MapRef2* mapRef2, MapHandle* mapHandle, CharBuffer2* charBuffer2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void LookupNode(MapView* mapView, MapViewHandle* mapViewHandle, CharBuffer2* charBuffer2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void MoveByteRangeFrom(ByteBuffer* byteBuffer, ByteBuffer* otherByteBuffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void MoveListBlockE(ListBlockE* listBlockE, ListBlockE* otherListBlockE);

    /// <summary>
    /// Overloads by element type: two float* pick the float form and two int* the int form, while a
    /// mixed pair such as a float* with an int* converts both to void* and picks the void* form;
    /// the ElementRef2**, ItemA** and ItemB** forms are chosen only when both pointers have that
    /// type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void MoveMemory(ElementRef2** elementRef2, ElementRef2** otherElementRef2, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void MoveMemory(ItemA** itemA, ItemA** otherItemA, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void MoveMemory(ItemB** itemB, ItemB** otherItemB, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void MoveMemory(float* valuePointer, float* otherValuePointer, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void MoveMemory(int* valuePointer, int* otherValuePointer, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void MoveMemory(void* memory, void* otherMemory, uint value);

    /// <summary>
    /// Takes a NativeEntry* and a NativeIndexItem*, the element type of the six-argument
    /// NativeIndexItem overloads.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void PushAa5ToAbk(NativeEntry* nativeEntry, NativeIndexItem* nativeIndexItem);

    /// <summary>
    /// The ElementRef2** argument is the address of an ElementRef2* value, as with a(ListCore*,
    /// ElementRef2**).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void PushBackElement(IndexPointer* indexPointer, ElementRef2** elementRef2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void PushBackFloat(ChannelTail* channelTail, float* valuePointer);

    /// <summary>
    /// The value parameter is int*, so neither a bool* nor a plain int converts; the caller passes
    /// the address of an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void PushBackInt(BoolList* boolList, int* valuePointer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void PushRecord(RecordList* recordList, VectorBuffer.VertexRecord* vertexRecord);

    /// <summary>
    /// The ReallocAppend routines take a container and two pointers of its element type;
    /// BucketRange* here also goes to DisposeBucketRange.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReallocAppendBlockVector(BucketRange* bucketRange, BlockVector* blockVector, BlockVector* otherBlockVector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReallocAppendBounds(BlockList* blockList, Bounds3* bounds3, Bounds3* otherBounds3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReallocAppendNativeEntry(NativeEntryList* nativeEntryList, NativeEntry* nativeEntry, NativeEntry* otherNativeEntry);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReallocAppendNativeItem(NativeRecord* nativeRecord, NativeItem* nativeItem, NativeItem* otherNativeItem);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReallocAppendNativeRecord(NativeRecordList* nativeRecordList, NativeRecord* nativeRecord, NativeRecord* otherNativeRecord);

    /// <summary>
    /// The Reallocate routines take a container and a uint; an int variable needs a cast, and in
    /// unchecked code (uint)(-1) becomes 4294967295.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReallocateElement20Vector(Element20Vector* element20Vector, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReallocateElement48Vector(Element48Vector* element48Vector, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReallocateElement8Vector(Element8Vector* element8Vector, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReallocateRecords(RecordList* recordList, uint value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseDomainResources();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseEffectStore(EffectStore* effectStore);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseFloatList(FloatList* floatList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseFrameBuffer(FrameBuffer* frameBuffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseListBlockA(ListBlockA* listBlockA);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseLockObject();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseMapNode(MapNodeStorage* mapNodeStorage, MapNode* mapNode);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseNodeHolder(MapNodeHolder* mapNodeHolder);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleasePairList(PairList* pairList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ResetComponentBase(ComponentBase* componentBase);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ResetComponentBaseB(ComponentBaseB* componentBaseB);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ResetIndexEntry(IndexEntry* indexEntry);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ResetTable(BucketTable* bucketTable);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void RunExitHandlers();

    /// <summary>
    /// The parameter is object, so a value-type argument such as an int is boxed at the call site,
    /// and null converts without a cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetStoredHandle(object value);

    /// <summary>
    /// The Throw declarations return void, so the compiler treats code after a call as reachable,
    /// and a method with a result still needs its own return or throw after calling one of them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowArrayLengthError();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowLengthError();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowLengthError20();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowLengthError48();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowLengthError8();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowObjectLengthError();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowOutOfRange();

    /// <summary>
    /// Each Tidy routine takes one container pointer of its own type and accepts no other type's
    /// pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void TidyContourBuffer(ContourBuffer* contourBuffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void TidyElement20Vector(Element20Vector* element20Vector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void TidyElement48Vector(Element48Vector* element48Vector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void TidyFloatList(FloatList* floatList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void TidyFrameBuffer(FrameBuffer* frameBuffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void TidyInt2Vector(Int2Vector* int2Vector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void TidyPairList(PairList* pairList);

    /// <summary>
    /// Returns Element20*, unlike a with the same four parameter types, which returns nothing, so
    /// the name decides whether a result is available.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Element20* UninitCopyElement20Range(Element20* element20, Element20* otherElement20, Element20* thirdElement20, RecordCell* recordCell);

    /// <summary>
    /// The four-argument Element48 overload of a takes these same parameters and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Element48* UninitCopyElement48Range(Element48* element48, Element48* otherElement48, Element48* thirdElement48, BlockCell* blockCell);

    /// <summary>
    /// Six-argument form with Element8 pointers and a FloatCell*, keeping the B-then-A state order.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Element8* UninitCopyElement8RangeGuarded(Element8* element8, Element8* otherElement8, Element8* thirdElement8, FloatCell* floatCell, AllocatorStateB allocatorStateB, AllocatorStateA allocatorStateA);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void UninitializedCopy(RecordItem* recordItem, RecordItem* otherRecordItem, RecordItem* thirdRecordItem, TreeBuffer* treeBuffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern FrameItem* UninitializedCopyFrameItems(FrameItem* frameItem, FrameItem* otherFrameItem, FrameItem* thirdFrameItem, ListRange* listRange);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern PairItem* UninitializedCopyPairItems(PairItem* pairItem, PairItem* otherPairItem, PairItem* thirdPairItem, NodeRange* nodeRange);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void UninitializeNative();

    /// <summary>
    /// Another bool result from an element-and-ByteBuffer* pair; dropping it in a call statement
    /// draws no warning.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool WriteIndexEntry(IndexEntry* indexEntry, ByteBuffer* byteBuffer);

    /// <summary>
    /// Same parameter list as a(uint, ByteBuffer*), but with no int sibling: a ushort or char
    /// argument reaches the int overload of a, yet converts to uint and binds here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void WriteUInt32(uint value, ByteBuffer* byteBuffer);
}

/// <summary>
/// A static class holds only static members and cannot be instantiated; its extern is reached as
/// UnusedMarker.a and never joins Module1's overloads of a.
/// </summary>
internal static unsafe class UnusedMarker
{
    /// <summary>
    /// List&lt;Vector3&gt; is a reference type, so that argument may be null; the BlockEntry* is
    /// the same pointer type that Module1's BlockEntry declarations take.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void a(DrasaBex.Aquarius.Core.Math.Trees.CrossSection crossSection, System.Collections.Generic.List<DrasaBex.Aquarius.Core.Math.Vector3> vector3, BlockEntry* blockEntry);
}
