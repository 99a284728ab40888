/*
 * Provides raw-memory helpers for a 32-bit layout in which every pointer is stored as a 4-byte
 * int. The main structure is a growable list of 12-byte elements held as three pointer slots:
 * begin, end and capacity end. Count, capacity, growth, move and allocation helpers all read and
 * write those slots. A second group walks an ordered tree of 44-byte nodes: its head node's slots
 * hold the leftmost, root and rightmost links, and a flag byte at offset 13 marks sentinel nodes.
 * The rest zero or default-fill fixed layouts, and the factory methods allocate and construct
 * objects returned as vf pointers.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Each IsNotNull overload ignores the handle and only tests the value pointer. The result is
    /// marshalled as a single byte, where 1 means non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, BoundsHandle* value) => value != null;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, IdentityUg* value) => value != null;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, IdentityUi* value) => value != null;

    /// <summary>
    /// Zeroes six consecutive floats covering bytes 0 to 23. The write order has no effect on the
    /// result. Returns the same pointer so a call can be chained.
    /// </summary>
    internal static unsafe Vector32* ResetVector32(Vector32* self)
    {
        *(float*)((nint)self + 8) = 0;
        *(float*)((nint)self + 4) = 0;
        *(float*)self = 0;
        *(float*)((nint)self + 12) = 0;
        *(float*)((nint)self + 16) = 0;
        *(float*)((nint)self + 20) = 0;
        return self;
    }

    /// <summary>
    /// Reads the begin pointer from slot 0 and adds a 12-byte stride, so index 3 with begin 1000
    /// gives 1036. Nothing checks the index against Count.
    /// </summary>
    internal static unsafe Element* GetElementAt(ElementList* list, uint index) => (Element*)((int)(index * 12u) + *(int*)list);

    /// <summary>
    /// Divides the byte distance between end (slot 4) and begin (slot 0) by the 12-byte element
    /// size. For example, begin 1000 and end 1036 gives 3. An empty or never-allocated list gives
    /// 0.
    /// </summary>
    internal static unsafe uint Count(ElementList* list) => (uint)((*(int*)((nint)list + 4) - *(int*)list) / 12);

    /// <summary>
    /// Hands the whole list to c. MoveAssign also calls c to release the target's own storage
    /// before it takes over another list's pointers.
    /// </summary>
    internal static unsafe void DisposeList(ElementList* list) => c(list);

    /// <summary>
    /// Nulls begin, end and capacity end. The result is an empty list with no storage, so Count,
    /// Capacity and HasSpareCapacity all report zero or false until something allocates.
    /// </summary>
    internal static unsafe ElementList* InitElementList(ElementList* list)
    {
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        return list;
    }

    /// <summary>
    /// ElementBuffer uses the same three-slot layout as ElementList. The first, last and end
    /// accessors return the addresses of slots 0, 4 and 8. Each Alt variant returns exactly the
    /// same address as its counterpart.
    /// </summary>
    internal static unsafe Element** GetLastRef(ElementBuffer* buffer) => (Element**)((nint)buffer + 4);

    internal static unsafe Element** GetFirstRef(ElementBuffer* buffer) => (Element**)((nint)buffer);

    internal static unsafe Element** GetFirstRefAlt(ElementBuffer* buffer) => (Element**)((nint)buffer);

    internal static unsafe ElementBuffer* InitElementBuffer(ElementBuffer* buffer)
    {
        *(int*)buffer = 0;
        *(int*)((nint)buffer + 4) = 0;
        *(int*)((nint)buffer + 8) = 0;
        return buffer;
    }

    internal static unsafe Element** GetEndRef(ElementBuffer* buffer) => (Element**)((nint)buffer + 8);

    internal static unsafe Element** GetLastRefAlt(ElementBuffer* buffer) => (Element**)((nint)buffer + 4);

    /// <summary>
    /// These casts only reinterpret the same address. A ListView or ElementIterator view of a
    /// buffer therefore shares its three pointer slots, and writes through either view affect both.
    /// </summary>
    internal static unsafe ListView* AsListView(ElementBuffer* buffer) => (ListView*)buffer;

    internal static unsafe ListView* AsListViewAlt(ElementBuffer* buffer) => (ListView*)buffer;

    internal static unsafe ElementIterator* AsElementIterator(ElementBuffer* buffer) => (ElementIterator*)buffer;

    /// <summary>
    /// Several hooks like this one have empty bodies. Calling them never touches the buffer, the
    /// range or the allocator.
    /// </summary>
    internal static unsafe void NoOpBuffer(ElementBuffer* buffer)
    {
    }

    internal static unsafe void NoOpElementRange(ElementList* list, Element* first, Element* last)
    {
    }

    /// <summary>
    /// Measures from begin to capacity end (slot 8) in 12-byte units. It is at least Count as long
    /// as begin ≤ end ≤ capacity end holds. Reserve and ComputeGrowCapacity repeat the same
    /// arithmetic inline.
    /// </summary>
    internal static unsafe uint Capacity(ElementList* list) => (uint)((*(int*)((nint)list + 8) - *(int*)list) / 12);

    internal static unsafe ListView* AsListView(ListCursor2* cursor) => (ListView*)cursor;

    internal static unsafe ListView* AsListViewAlt(ListCursor2* cursor) => (ListView*)cursor;

    internal static unsafe ElementIterator* AsElementIterator(ListCursor2* cursor) => (ElementIterator*)cursor;

    internal static unsafe Element** GetEndRefAlt(ElementBuffer* buffer) => (Element**)((nint)buffer + 8);

    /// <summary>
    /// Zeroes the three slots just like InitElementList. The tag argument is never read.
    /// </summary>
    internal static unsafe ListCursor2* InitListCursor(ListCursor2* cursor, InitTag tag)
    {
        *(int*)cursor = 0;
        *(int*)((nint)cursor + 4) = 0;
        *(int*)((nint)cursor + 8) = 0;
        return cursor;
    }

    internal static unsafe void NoOpDestroyRange(Element* first, Element* last, ElementIterator* allocator)
    {
    }

    internal static unsafe ListView* InitListView(ListView* view)
    {
        *(int*)view = 0;
        *(int*)((nint)view + 4) = 0;
        *(int*)((nint)view + 8) = 0;
        return view;
    }

    /// <summary>
    /// Returns its argument unchanged. The other Identity and *Self overloads below behave the same
    /// way for their own pointer types.
    /// </summary>
    internal static unsafe ElementIterator* Identity(ElementIterator* allocator) => allocator;

    internal static unsafe void NoOpDestroyRange(Element* first, Element* last, ElementIterator* allocator, Allocator tag)
    {
    }

    /// <summary>
    /// Produces the same 24 zero bytes as ResetVector32. InitSpriteState and InitCameraState call
    /// this to clear their leading 24 bytes.
    /// </summary>
    internal static unsafe Transform* ResetTransform(Transform* self)
    {
        *(float*)((nint)self + 8) = 0;
        *(float*)((nint)self + 4) = 0;
        *(float*)self = 0;
        *(float*)((nint)self + 20) = 0;
        *(float*)((nint)self + 16) = 0;
        *(float*)((nint)self + 12) = 0;
        return self;
    }

    internal static unsafe SpriteState* InitSpriteState(SpriteState* self)
    {
        // Clears bytes 0 to 23 first, then fills the fields that follow. The float 1 at offset 24
        // is written after the reset, so the reset cannot overwrite it.
        ResetTransform((Transform*)self);
        *(float*)((nint)self + 24) = 1;
        *(float*)((nint)self + 28) = 0;
        *(float*)((nint)self + 32) = 0;
        *(int*)((nint)self + 36) = 0x45;
        return self;
    }

    internal static unsafe CameraState* InitCameraState(CameraState* self)
    {
        // Shares the sprite layout up to offset 32: a zeroed 24-byte prefix, 1 at offset 24, and 0
        // at offsets 28 and 32.
        ResetTransform((Transform*)self);
        *(float*)((nint)self + 24) = 1f;
        *(float*)((nint)self + 28) = 0;
        *(float*)((nint)self + 32) = 0;
        *(float*)((nint)self + 44) = -1024f;
        *(float*)((nint)self + 36) = -1024f;
        *(float*)((nint)self + 48) = 3072f;
        *(float*)((nint)self + 40) = 3072f;
        *(int*)((nint)self + 52) = 0;
        *(int*)((nint)self + 56) = 0;
        return self;
    }

    /// <summary>
    /// Lays out int 0, int -1, doubles 0.5 at offsets 8 and 16, and int 0x2D at offset 24.
    /// InitColliderState and InitDefaultState write identical values to their own types, so
    /// changing one default does not change the others.
    /// </summary>
    internal static unsafe PhysicsState2* InitPhysicsState(PhysicsState2* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = -1;
        *(double*)((nint)self + 8) = 0.5;
        *(double*)((nint)self + 16) = 0.5;
        *(int*)((nint)self + 24) = 0x2D;
        return self;
    }

    internal static unsafe ux* Identity(ux* self) => self;

    internal static unsafe ColliderState2* InitColliderState(ColliderState2* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = -1;
        *(double*)((nint)self + 8) = 0.5;
        *(double*)((nint)self + 16) = 0.5;
        *(int*)((nint)self + 24) = 0x2D;
        return self;
    }

    internal static unsafe uz* Identity(uz* self) => self;

    internal static unsafe u0* InitDefaultState(u0* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = -1;
        *(double*)((nint)self + 8) = 0.5;
        *(double*)((nint)self + 16) = 0.5;
        *(int*)((nint)self + 24) = 0x2D;
        return self;
    }

    internal static unsafe u1* Identity(u1* self) => self;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, ux* value) => value != null;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, uz* value) => value != null;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, u1* value) => value != null;

    /// <summary>
    /// Only the first 4 bytes are zeroed. Any later fields of u3, and likewise u5 and u7 below, are
    /// left as they were.
    /// </summary>
    internal static unsafe u3* ResetU3(u3* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe u4* Identity(u4* self) => self;

    internal static unsafe u5* ResetU5(u5* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe u6* Identity(u6* self) => self;

    internal static unsafe u7* ResetU7(u7* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe u8* Identity(u8* self) => self;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, u4* value) => value != null;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, u6* value) => value != null;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, u8* value) => value != null;

    /// <summary>
    /// An element is two floats followed by an int at offset 8, which adds up to the 12-byte stride
    /// used by every list helper.
    /// </summary>
    internal static unsafe Element* ResetElement(Element* self)
    {
        *(float*)self = 0;
        *(float*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// The character buffer at offset 0 is assigned through bgy. The element list at offset 24 is
    /// moved, not copied, so after the call other's list is empty.
    /// </summary>
    internal static unsafe ul* CopyFrom(ul* self, ul* other)
    {
        bgy((CharBuffer2*)self, (CharBuffer2*)other);
        MoveAssign((ElementList*)((nint)self + 24), (ElementList*)((nint)other + 24));
        return self;
    }

    /// <summary>
    /// Reads end and steps back one 12-byte element. On an empty list this points before begin, so
    /// callers must ensure Count is at least 1.
    /// </summary>
    internal static unsafe Element* LastElement(ElementList* list) => (Element*)(*(int*)((nint)list + 4) - 0xc);

    internal static unsafe Element* ElementAt(ElementList* list, uint index) => (Element*)((int)(index * 12u) + *(int*)list);

    /// <summary>
    /// Sets end equal to begin. Storage and capacity stay as they are, and no per-element teardown
    /// runs.
    /// </summary>
    internal static unsafe void Clear(ElementList* list) => *(int*)((nint)list + 4) = *(int*)list;

    /// <summary>
    /// Grows only when count exceeds the current capacity and never shrinks the list. The limit
    /// 0x15555555 is the largest count whose byte size, 0x15555555 × 12 = 0xFFFFFFFC, still fits in
    /// 32 bits.
    /// </summary>
    internal static unsafe void Reserve(ElementList* list, uint count)
    {
        if (count > (uint)((*(int*)((nint)list + 8) - *(int*)list) / 12))
        {
            if (count > 0x15555555u)
            {
                // Called only for counts above MaxCount. If dc returns, the reallocation through a
                // still runs with that count.
                dc();
            }
            a(list, count);
        }
    }

    internal static unsafe void PushBack(ElementList* list, Element* value) => b(list, value);

    /// <summary>
    /// Releases self's storage through c, then takes other's three pointers and nulls other's
    /// slots, so ownership moves rather than being shared.
    /// </summary>
    internal static unsafe ElementList* MoveAssign(ElementList* self, ElementList* other)
    {
        // Guards against moving a list into itself. Without this check the list would pass its own
        // storage to c and then null all three of its own slots.
        if (self != other)
        {
            c(self);
            *(int*)self = *(int*)other;
            *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
            *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
            *(int*)other = 0;
            *(int*)((nint)other + 4) = 0;
            *(int*)((nint)other + 8) = 0;
        }
        return self;
    }

    internal static unsafe void NoOpBind(ElementBuffer* buffer, ElementIterator* allocator)
    {
    }

    internal static unsafe void NoOpElementRangeB(ElementList* list, Element* first, Element* last)
    {
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasSpareCapacity(ElementList* list) => *(int*)((nint)list + 8) != *(int*)((nint)list + 4);

    /// <summary>
    /// Fixed limit equal to Reserve's threshold, regardless of the list. The allocator overload
    /// below returns the same value.
    /// </summary>
    internal static unsafe uint MaxCount(ElementList* list) => 0x15555555;

    /// <summary>
    /// Unlike MoveAssign, nothing in self is released first, so self must be uninitialised or
    /// already empty. The tag argument is unused. MoveConstructAlt behaves identically.
    /// </summary>
    internal static unsafe void MoveConstruct(ElementList* self, ElementList* other, Allocator tag)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        *(int*)((nint)other + 8) = 0;
    }

    internal static unsafe uint MaxCount(ElementIterator* allocator) => 0x15555555;

    internal static unsafe ElementIterator* AsElementIteratorAlt(ElementBuffer* buffer) => (ElementIterator*)buffer;

    /// <summary>
    /// The list address is passed as the allocator argument. Elements in [first, last) are copied
    /// into raw memory starting at dest.
    /// </summary>
    internal static unsafe void CopyRangeInto(ElementList* list, Element* first, Element* last, Element* dest) => UninitializedCopy(first, last, dest, (ElementIterator*)list);

    internal static unsafe void MoveConstructAlt(ElementList* self, ElementList* other, Allocator tag)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        *(int*)((nint)other + 8) = 0;
    }

    /// <summary>
    /// Turns an element count into a byte request, picking the allocator by size. For example, 400
    /// elements (4800 bytes) go to AllocateAligned, 10 elements (120 bytes) go to due, and 0
    /// returns null without calling any allocator.
    /// </summary>
    internal static unsafe Element* AllocateElements(ElementIterator* allocator, uint count)
    {
        uint size = count * 0xc;
        void* block;
        // Counts above MaxCount would wrap when multiplied: 0x15555556 × 12 wraps to 8 in a uint.
        // Requesting 0xFFFFFFFF bytes instead keeps an oversize count from turning into a tiny
        // block.
        if (0x15555555u < count)
        {
            size = 0xffffffffu;
            block = AllocateAligned(size);
        }
        else if (size >= 0x1000)
        {
            block = AllocateAligned(size);
        }
        else
        {
            block = size != 0 ? due(size) : null;
        }
        return (Element*)block;
    }

    internal static unsafe ElementIterator* AsElementIteratorAlt(ListCursor2* cursor) => (ElementIterator*)cursor;

    internal static unsafe void NoOpSwap(ElementBuffer* self, ElementBuffer* other)
    {
    }

    internal static unsafe void CopyRangeInto(ElementList* list, Element* first, Element* last, Element* dest, Allocator tag) => UninitializedCopy(first, last, dest, (ElementIterator*)list);

    internal static unsafe Element* ElementSelf(Element* self) => self;

    internal static unsafe Element* Identity(Element* self) => self;

    internal static unsafe Element* ElementSelfB(Element* self) => self;

    internal static unsafe ElementList* Identity(ElementList* list) => list;

    internal static unsafe ElementList* ListSelf(ElementList* list) => list;

    internal static unsafe void NoOpAllocatorPair(ElementIterator* self, ElementIterator* other)
    {
    }

    /// <summary>
    /// Forwards to a, filling its two trailing parameters with default values.
    /// </summary>
    internal static unsafe Element* UninitializedCopy(Element* first, Element* last, Element* dest, ElementIterator* allocator) => a(first, last, dest, allocator, default, default);

    /// <summary>
    /// Dereferences both slot addresses and divides the pointer difference by 12. For example,
    /// slots holding 1000 and 1048 give 4.
    /// </summary>
    internal static unsafe int CountBetween(Element** first, Element** last) => (*(int*)last - *(int*)first) / 12;

    /// <summary>
    /// Computes the new capacity for a list that needs room for required elements. It grows by half
    /// the current capacity but never returns less than required.
    /// </summary>
    internal static unsafe uint ComputeGrowCapacity(ElementList* list, uint required)
    {
        uint capacity = (uint)((*(int*)((nint)list + 8) - *(int*)list) / 12);
        uint grown;
        uint half = capacity >> 1;
        // Checks that capacity + half will not exceed MaxCount. When it would, the method returns
        // required directly instead of the 1.5× value.
        if (capacity <= 0x15555555u - half)
        {
            grown = half + capacity;
            uint result;
            // For example, capacity 10 gives grown 15. If required is 12 the result is 15, and if
            // required is 20 the result is 20. An empty list gives grown 0, so the result is
            // always required.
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
        return required;
    }

    internal static unsafe Element* UninitializedCopy(ElementList* list, Element* first, Element* last, Element* dest) => UninitializedCopy(first, last, dest, (ElementIterator*)list);

    internal static unsafe void NoOpAllocatorTagged(ElementIterator* self, ElementIterator* other, Allocator tag)
    {
    }

    internal static unsafe Element* ElementSelfC(Element* self) => self;

    internal static unsafe int CountBetweenTagged(Element** first, Element** last, CountTag tag) => (*(int*)last - *(int*)first) / 12;

    /// <summary>
    /// The offset argument is ignored, and the element pointer is returned as given.
    /// </summary>
    internal static unsafe Element* Identity(Element* self, int offset) => self;

    internal static unsafe AllocatorTag* ContextIdentity(AllocatorTag* self, Element** first, Element** last) => self;

    /// <summary>
    /// Stores the pointer as a 32-bit int, consistent with the 4-byte slots everywhere else.
    /// </summary>
    internal static unsafe void AssignPointer(Element** target, Element* value) => *(int*)target = (int)value;

    /// <summary>
    /// The guard holds first at offset 0, current at offset 4 and allocator at offset 8. Copying
    /// current into first leaves the guarded range empty, and the current position is returned.
    /// </summary>
    internal static unsafe Element* ReleaseGuard(ElementRangeGuard* guard)
    {
        int result = *(int*)((nint)guard + 4);
        *(int*)guard = result;
        return (Element*)result;
    }

    internal static unsafe void NoOpGuard(ElementRangeGuard* guard)
    {
    }

    /// <summary>
    /// Both positions start at first, so the guard begins with an empty range. Callers then advance
    /// offset 4.
    /// </summary>
    internal static unsafe ElementRangeGuard* InitGuard(ElementRangeGuard* guard, Element* first, ElementIterator* allocator)
    {
        *(int*)guard = (int)first;
        *(int*)((nint)guard + 4) = (int)first;
        *(int*)((nint)guard + 8) = (int)allocator;
        return guard;
    }

    internal static unsafe ElementIterator* IteratorSelf(ElementIterator* allocator) => allocator;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, uv* value) => value != null;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, uu* value) => value != null;

    /// <summary>
    /// Returns the address of the handle embedded at byte 32 of the item. No value is copied out.
    /// </summary>
    internal static unsafe NativeHandle* GetItemHandle(ItemA* item) => (NativeHandle*)((nint)item + 32);

    /// <summary>
    /// Clears only the float at offset 4 and leaves offset 0 as it was.
    /// </summary>
    internal static unsafe vr* ResetSecondFloat(vr* self)
    {
        *(float*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// v3 holds a single vf pointer in its first slot. GetValue and GetValueAlt read it, and
    /// SetValue overwrites it without releasing the previous value.
    /// </summary>
    internal static unsafe vf* GetValue(v3* holder) => (vf*)*(int*)holder;

    internal static unsafe vf* GetValueAlt(v3* holder) => (vf*)*(int*)holder;

    internal static unsafe v3* SetValue(v3* holder, vf* value)
    {
        *(int*)holder = (int)value;
        return holder;
    }
    /// <summary>
    /// Two iterators are equal when they store the same node address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreEqual(StringTreeIterator2* self, StringTreeIterator2* other) => *(int*)self == *(int*)other;

    /// <summary>
    /// A node's stored value begins 16 bytes in, after its link fields and flag bytes. The key is
    /// the first member of that value, which is why both GetKey overloads resolve to the same
    /// address.
    /// </summary>
    internal static unsafe StringTreeEntry* GetNodeValue(StringTreeIterator* iterator) => (StringTreeEntry*)(*(int*)iterator + 0x10);

    /// <summary>
    /// The tree's first slot holds its head node, and an iterator positioned there is the end
    /// position. LowerBoundNode also returns that position when no key qualifies.
    /// </summary>
    internal static unsafe StringTreeIterator* End(StringTree* tree, StringTreeIterator* result)
    {
        *(int*)result = *(int*)tree;
        return result;
    }

    internal static unsafe StringTreeEntry* ValueSelf(StringTreeEntry* value) => value;

    internal static unsafe StringTreeEntry* GetNodeValueAlt(StringTreeIterator* iterator) => (StringTreeEntry*)(*(int*)iterator + 0x10);

    /// <summary>
    /// Stores only the node address; the owner argument is never read. The other two InitIterator
    /// overloads behave the same way.
    /// </summary>
    internal static unsafe StringTreeIterator* InitIterator(StringTreeIterator* iterator, StringTreeNode* node, StringTreeNodeAllocator* owner)
    {
        *(int*)iterator = (int)node;
        return iterator;
    }

    internal static unsafe StringTreeNodeAllocator* AsNodeAllocator(StringTreeBase* tree) => (StringTreeNodeAllocator*)tree;

    internal static unsafe Header3* AsHeader(StringTreeBase* tree) => (Header3*)tree;

    internal static unsafe CharBuffer2* GetKey(StringTree* tree, StringTreeNode* node) => (CharBuffer2*)((nint)node + 0x10);

    internal static unsafe StringTreeIterator* LowerBound(StringTree* tree, StringTreeIterator* result, CharBuffer2* key)
    {
        *(int*)result = (int)LowerBoundNode(tree, key);
        return result;
    }

    /// <summary>
    /// Zeroes the head and size slots, then replaces the head with the node returned by b. The size
    /// slot at offset 4 stays 0.
    /// </summary>
    internal static unsafe StringTree2* InitTree(StringTree2* tree)
    {
        *(int*)tree = 0;
        *(int*)((nint)tree + 4) = 0;
        *(int*)tree = (int)b((StringTreeBase*)tree);
        return tree;
    }

    internal static unsafe StringTreeNodeHolder* AsAllocatorHolder(StringTreeAllocatorHolder* holder) => (StringTreeNodeHolder*)holder;

    internal static unsafe Header3* AsHeader(StringTreeAllocatorHolder* holder) => (Header3*)holder;

    internal static unsafe StringTreeNodeAllocator* AsNodeAllocator(StringTreeNodeHolder* holder) => (StringTreeNodeAllocator*)holder;

    internal static unsafe StringTreeEntry* GetNodeValue(StringTreeIterator2* iterator) => (StringTreeEntry*)(*(int*)iterator + 0x10);

    internal static unsafe StringTreeIterator2* InitIterator(StringTreeIterator2* iterator, StringTreeNode* node, StringTreeNodeAllocator* owner)
    {
        *(int*)iterator = (int)node;
        return iterator;
    }

    internal static unsafe CharBuffer2* GetKey(StringTree* tree, StringTreeEntry* value) => (CharBuffer2*)value;

    internal static unsafe StringTree* InitTree(StringTree* tree, Header3* header)
    {
        *(int*)tree = 0;
        *(int*)((nint)tree + 4) = 0;
        *(int*)tree = (int)b((StringTreeBase*)tree);
        return tree;
    }

    internal static unsafe StringTreeIterator3* InitIterator(StringTreeIterator3* iterator, StringTreeNode* node, StringTreeNodeAllocator* owner)
    {
        *(int*)iterator = (int)node;
        return iterator;
    }

    /// <summary>
    /// Frees the node currently in the head slot but leaves that slot holding the freed address.
    /// </summary>
    internal static unsafe void FreeHeadNode(StringTreeBase* tree) => FreeNode((StringTreeAllocator*)tree, (StringTreeNode*)*(int*)tree);

    internal static unsafe StringTreeBase* InitTree(StringTreeBase* tree, Header3* header)
    {
        *(int*)tree = 0;
        *(int*)((nint)tree + 4) = 0;
        *(int*)tree = (int)b(tree);
        return tree;
    }

    internal static unsafe void FreeNode(StringTreeBase* tree, StringTreeNode* node) => FreeNode((StringTreeAllocator*)tree, node);

    internal static unsafe void AllocateHead(StringTreeBase* tree) => *(int*)tree = (int)b(tree);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreNotEqual(StringTreeIterator2* self, StringTreeIterator2* other) => *(int*)self != *(int*)other;

    /// <summary>
    /// The owner's first slot points at the head node. Offsets 0, 4 and 8 of that node are returned
    /// by LeftmostRef, RootRef and RightmostRef, and offset 4 is also the root that LowerBoundNode
    /// starts from.
    /// </summary>
    internal static unsafe StringTreeNode** LeftmostRef(StringTreeNodeAllocator* owner) => (StringTreeNode**)*(int*)owner;

    internal static unsafe StringTreeAllocator* AsAllocator(StringTreeBase* tree) => (StringTreeAllocator*)tree;

    internal static unsafe StringTreeAllocator* AsAllocator(StringTreeNodeHolder* holder) => (StringTreeAllocator*)holder;

    internal static unsafe StringTreeIterator2* InitDefaultIterator(StringTreeIterator2* iterator)
    {
        c((StringTreeIterator3*)iterator);
        return iterator;
    }

    internal static unsafe StringTreeNode** RightmostRef(StringTreeNodeAllocator* owner) => (StringTreeNode**)(*(int*)owner + 8);

    internal static unsafe StringTreeNode** RootRef(StringTreeNodeAllocator* owner) => (StringTreeNode**)(*(int*)owner + 4);

    /// <summary>
    /// Uses the same size rules as AllocateElements, but with a 44-byte node. The limit 97612893 ×
    /// 44 = 0xFFFFFFFC is the largest count whose byte size fits in 32 bits, and larger counts
    /// request 0xFFFFFFFF bytes.
    /// </summary>
    internal static unsafe StringTreeNode* AllocateNodes(StringTreeAllocator* allocator, uint count)
    {
        uint size = count * 0x2c;
        void* block;
        if (97612893u < count)
        {
            size = 0xffffffffu;
            block = AllocateAligned(size);
        }
        else if (size >= 0x1000)
        {
            block = AllocateAligned(size);
        }
        else
        {
            block = size != 0 ? due(size) : null;
        }
        return (StringTreeNode*)block;
    }

    internal static unsafe StringTreeNodeAllocator* Identity(StringTreeNodeAllocator* owner) => owner;

    internal static unsafe StringTreeEntry* Identity(StringTreeEntry* value) => value;

    /// <summary>
    /// Returns the first node, in a's ordering, whose key is not less than key, or the head node
    /// when every key is less. For example, with keys k1 &lt; k2 &lt; k3 and k2 at the root, a
    /// search key between k1 and k2 records k2 and moves left to k1. It then goes right from k1,
    /// reaches a sentinel and returns k2.
    /// </summary>
    internal static unsafe StringTreeNode* LowerBoundNode(StringTree* tree, CharBuffer2* key)
    {
        StringTreeNode* node;
        StringTreeNode* result = (StringTreeNode*)*(int*)tree;
        node = (StringTreeNode*)*(int*)((nint)result + 4);
        // A nonzero byte at offset 13 marks a sentinel node. When the root slot already points at
        // one, as in an empty tree, the loop never runs and the head is returned.
        if (*(sbyte*)((nint)node + 13) == 0)
        {
            do
            {
                // When the node's key sorts before the search key, the answer lies to the right
                // (offset 8). Otherwise the node is a candidate, and the search continues left
                // (offset 0) for a smaller one.
                if (a((CharBuffer2*)((nint)node + 16), key) < 0)
                {
                    node = (StringTreeNode*)*(int*)((nint)node + 8);
                }
                else
                {
                    result = node;
                    node = (StringTreeNode*)*(int*)node;
                }
            }
            while (*(sbyte*)((nint)node + 13) == 0);
        }
        return result;
    }

    internal static unsafe CharBuffer2* AsKey(StringTreeEntry* value) => (CharBuffer2*)value;

    /// <summary>
    /// Zeroes the two slots. The allocator, header and tag arguments are all ignored.
    /// </summary>
    internal static unsafe StringTreeAllocatorHolder* InitAllocatorHolder(StringTreeAllocatorHolder* holder, Allocator3 allocator, Header3* header, InitTag* tag)
    {
        *(int*)holder = 0;
        *(int*)((nint)holder + 4) = 0;
        return holder;
    }

    internal static unsafe void FreeNode(StringTreeAllocator* allocator, StringTreeNode* node)
    {
        // Releases exactly 44 bytes, the same node size that AllocateNodes multiplies by.
        a((void*)node, 44u);
    }

    internal static unsafe StringTreeNode** Identity(StringTreeNode** slot) => slot;

    internal static unsafe void CopyPointer(StringTreeAllocator* allocator, StringTreeNode** target, StringTreeNode** source) => *(int*)target = *(int*)source;

    /// <summary>
    /// Returns the byte size for count nodes, or 0xFFFFFFFF once count × 44 would overflow. For
    /// example, a count of 2 gives 88.
    /// </summary>
    internal static uint NodeAllocationSize(uint count)
    {
        uint size = count * 44u;
        uint result;
        if (97612893u >= count)
        {
            result = size;
        }
        else
        {
            result = 0xffffffffu;
        }
        size = result;
        return size;
    }

    internal static unsafe StringTreeNodeAllocator* AsNodeAllocatorAlt(StringTreeBase* tree) => (StringTreeNodeAllocator*)tree;
    /// <summary>
    /// Applies a to two keys, treating a negative result as less-than. LowerBoundNode uses the same
    /// ordering test inline.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeyLess(StringTree* tree, CharBuffer2* left, CharBuffer2* right) => a(left, right) < 0;

    internal static unsafe StringTreeNodeHolder* AsAllocatorHolderAlt(StringTreeAllocatorHolder* holder) => (StringTreeNodeHolder*)holder;

    internal static unsafe StringTreeNodeAllocator* AsNodeAllocatorAlt(StringTreeNodeHolder* holder) => (StringTreeNodeAllocator*)holder;

    internal static unsafe Header3* AsHeaderAlt(StringTreeBase* tree) => (Header3*)tree;

    internal static unsafe Header3* AsHeaderAlt(StringTreeAllocatorHolder* holder) => (Header3*)holder;

    internal static unsafe StringTreeNodeHolder* InitNodeHolder(StringTreeNodeHolder* holder, InitTag tag)
    {
        *(int*)holder = 0;
        *(int*)((nint)holder + 4) = 0;
        return holder;
    }

    internal static unsafe void NoOpDestroy(StringTreeAllocator* allocator, StringTreeNode** slot)
    {
    }

    internal static unsafe StringTreeNode** NodeRefSelf(StringTreeNode** slot) => slot;

    internal static unsafe StringTreeNodeAllocator* InitNodeAllocator(StringTreeNodeAllocator* owner)
    {
        *(int*)owner = 0;
        *(int*)((nint)owner + 4) = 0;
        return owner;
    }

    internal static unsafe StringTreeAllocator* Identity(StringTreeAllocator* allocator) => allocator;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, wn* value) => value != null;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, wm* value) => value != null;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, wl* value) => value != null;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(NativeHandle* handle, wk* value) => value != null;

    /// <summary>
    /// Copies fields field by field: sixteen ints at offsets 4 to 64, ten floats at 68 to 104, and
    /// a character buffer at 108 through AssignCharBufferCopy. The first 4 bytes of self are not
    /// copied and keep their current value.
    /// </summary>
    internal static unsafe vf* CopyFrom(vf* self, vf* other)
    {
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        *(int*)((nint)self + 12) = *(int*)((nint)other + 12);
        *(int*)((nint)self + 16) = *(int*)((nint)other + 16);
        *(int*)((nint)self + 20) = *(int*)((nint)other + 20);
        *(int*)((nint)self + 24) = *(int*)((nint)other + 24);
        *(int*)((nint)self + 28) = *(int*)((nint)other + 28);
        *(int*)((nint)self + 32) = *(int*)((nint)other + 32);
        *(int*)((nint)self + 36) = *(int*)((nint)other + 36);
        *(int*)((nint)self + 40) = *(int*)((nint)other + 40);
        *(int*)((nint)self + 44) = *(int*)((nint)other + 44);
        *(int*)((nint)self + 48) = *(int*)((nint)other + 48);
        *(int*)((nint)self + 52) = *(int*)((nint)other + 52);
        *(int*)((nint)self + 56) = *(int*)((nint)other + 56);
        *(int*)((nint)self + 60) = *(int*)((nint)other + 60);
        *(int*)((nint)self + 64) = *(int*)((nint)other + 64);
        *(float*)((nint)self + 68) = *(float*)((nint)other + 68);
        *(float*)((nint)self + 72) = *(float*)((nint)other + 72);
        *(float*)((nint)self + 76) = *(float*)((nint)other + 76);
        *(float*)((nint)self + 80) = *(float*)((nint)other + 80);
        *(float*)((nint)self + 84) = *(float*)((nint)other + 84);
        *(float*)((nint)self + 88) = *(float*)((nint)other + 88);
        *(float*)((nint)self + 92) = *(float*)((nint)other + 92);
        *(float*)((nint)self + 96) = *(float*)((nint)other + 96);
        *(float*)((nint)self + 100) = *(float*)((nint)other + 100);
        *(float*)((nint)self + 104) = *(float*)((nint)other + 104);
        AssignCharBufferCopy((CharBuffer2*)((nint)self + 108), (CharBuffer2*)((nint)other + 108));
        return self;
    }

    /// <summary>
    /// Allocates 0x8C bytes through due and constructs a vh in place with b. The result is returned
    /// as a vf pointer, and a null block from due makes the method return null without constructing
    /// anything.
    /// </summary>
    internal static unsafe vf* CreateVh()
    {
        vh* memory = (vh*)due(0x8cu);
        bool constructed = false;
        vh* result;
        try
        {
            if (memory != null)
            {
                result = b(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            // The flag is set on both normal paths, so the finally block frees the block with a
            // only when b throws. The exception still propagates to the caller.
            if (!constructed)
            {
                a((void*)memory, 0x8cu);
            }
        }
        return (vf*)result;
    }

    /// <summary>
    /// Follows the same allocate, construct and free-on-throw pattern as CreateVh, but uses 0x84
    /// bytes for vi. CreateVj, CreateVm and CreateVk use the same size for their types.
    /// </summary>
    internal static unsafe vf* CreateVi()
    {
        vi* memory = (vi*)due(0x84u);
        bool constructed = false;
        vi* result;
        try
        {
            if (memory != null)
            {
                result = b(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                a((void*)memory, 0x84u);
            }
        }
        return (vf*)result;
    }

    internal static unsafe vf* CreateVj()
    {
        vj* memory = (vj*)due(0x84u);
        bool constructed = false;
        vj* result;
        try
        {
            if (memory != null)
            {
                result = b(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                a((void*)memory, 0x84u);
            }
        }
        return (vf*)result;
    }

    internal static unsafe vf* CreateVm()
    {
        vm* memory = (vm*)due(0x84u);
        bool constructed = false;
        vm* result;
        try
        {
            if (memory != null)
            {
                result = b(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                a((void*)memory, 0x84u);
            }
        }
        return (vf*)result;
    }

    internal static unsafe vf* CreateVk()
    {
        vk* memory = (vk*)due(0x84u);
        bool constructed = false;
        vk* result;
        try
        {
            if (memory != null)
            {
                result = b(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                a((void*)memory, 0x84u);
            }
        }
        return (vf*)result;
    }

    /// <summary>
    /// Uses the same pattern with 0xBC bytes. Each factory passes a its own allocation size, so the
    /// size given to due and the size given to a must be kept equal.
    /// </summary>
    internal static unsafe vf* CreateVl()
    {
        vl* memory = (vl*)due(0xbcu);
        bool constructed = false;
        vl* result;
        try
        {
            if (memory != null)
            {
                result = b(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                a((void*)memory, 0xbcu);
            }
        }
        return (vf*)result;
    }

    /// <summary>
    /// Uses the same pattern with 0xB0 bytes for vn. CreateVo uses 0xE8 bytes, CreateVq 0xB4 and
    /// CreateVp 0xC0.
    /// </summary>
    internal static unsafe vf* CreateVn()
    {
        vn* memory = (vn*)due(0xb0u);
        bool constructed = false;
        vn* result;
        try
        {
            if (memory != null)
            {
                result = b(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                a((void*)memory, 0xb0u);
            }
        }
        return (vf*)result;
    }

    internal static unsafe vf* CreateVo()
    {
        vo* memory = (vo*)due(0xe8u);
        bool constructed = false;
        vo* result;
        try
        {
            if (memory != null)
            {
                result = b(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                a((void*)memory, 0xe8u);
            }
        }
        return (vf*)result;
    }

    internal static unsafe vf* CreateVq()
    {
        vq* memory = (vq*)due(0xb4u);
        bool constructed = false;
        vq* result;
        try
        {
            if (memory != null)
            {
                result = b(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                a((void*)memory, 0xb4u);
            }
        }
        return (vf*)result;
    }

    internal static unsafe vf* CreateVp()
    {
        vp* memory = (vp*)due(0xc0u);
        bool constructed = false;
        vp* result;
        try
        {
            if (memory != null)
            {
                result = b(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                a((void*)memory, 0xc0u);
            }
        }
        return (vf*)result;
    }

    /// <summary>
    /// Indexes a 12-byte stride from the vector's first slot, with no bounds check, as GetElementAt
    /// does.
    /// </summary>
    internal static unsafe Vector33* VectorAt(BlockVector* vector, uint index) => (Vector33*)((int)(index * 12u) + *(int*)vector);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreEqual(TreeRef2* self, TreeRef2* other) => *(int*)self == *(int*)other;

    /// <summary>
    /// Returns the address 16 bytes past the node stored in the slot. This is the same value offset
    /// that GetNodeValue uses for tree nodes.
    /// </summary>
    internal static unsafe BlockRef3* GetSlotBlockAlt(SlotRef* slot) => (BlockRef3*)(*(int*)slot + 0x10);

    /// <summary>
    /// Copies the structure's first slot into the result, just as End does for the string tree.
    /// </summary>
    internal static unsafe SlotRef* End(NodeRef2* tree, SlotRef* result)
    {
        *(int*)result = *(int*)tree;
        return result;
    }

    internal static unsafe BlockRef3* Identity(BlockRef3* block) => block;
}
