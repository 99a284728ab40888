using System.Runtime.InteropServices;

internal partial class Module1
{
    static internal unsafe void RelocateEmptyA(ao7* self, ao7* other)
    {
    }

    static internal unsafe ape* InitTripleZeroA(ape* self, InitTag tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe void RelocateEmptyB(ao9* self, ao9* other)
    {
    }

    static internal unsafe apg* InitTripleZeroB(apg* self, InitTag tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe void RelocateEmptyC(apb* self, apb* other)
    {
    }

    static internal unsafe api* InitTripleZeroC(api* self, InitTag tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe void RelocateEmptyD(apd* self, apd* other)
    {
    }

    static internal unsafe apk* InitTripleZeroD(apk* self, InitTag tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// This calls a(cursor, 0U) on each 48-byte element in the half-open range [first, last). Both
    /// pointers must be 48-byte aligned relative to each other, otherwise the loop never reaches
    /// last.
    /// </summary>
    static internal unsafe void DestroyRange48(ao3* first, ao3* last, ao7* allocator)
    {
        ao3* cursor = first;
        // An empty range, where first equals last, is skipped so that no element is touched.
        if ((nint)first != (nint)last)
        {
            do
            {
                a(cursor, 0U);
                cursor = (ao3*)((nint)cursor + 48);
            }
            while ((nint)cursor != (nint)last);
        }
    }

    static internal unsafe void CopyDoublesNoOp(double* first, double* last, apb* allocator)
    {
    }

    static internal unsafe void CopyPairsNoOp(aor* first, aor* last, apd* allocator)
    {
    }

    static internal unsafe aor* CopyPairFields(aor* self, aor* other)
    {
        *(double*)((nint)self + 8) = *(double*)((nint)other + 8);
        *(double*)((nint)self + 16) = *(double*)((nint)other + 16);
        return self;
    }

    /// <summary>
    /// This is an element-wise copy of a 40-byte record: a character buffer at offset 0, an int at
    /// offset 24, and a block vector at offset 28.
    /// </summary>
    static internal unsafe ao2* CopyElement40(ao2* self, ao2* other)
    {
        AssignCharBufferCopy((CharBuffer2*)self, (CharBuffer2*)other);
        *(int*)((nint)self + 24) = *(int*)((nint)other + 24);
        djy((BlockVector*)((nint)self + 28), (BlockVector*)((nint)other + 28));
        return self;
    }

    /// <summary>
    /// This is an element-wise copy of a 48-byte record: a character buffer at offset 0, and two
    /// float buffers at offsets 24 and 36.
    /// </summary>
    static internal unsafe ao3* CopyElement48(ao3* self, ao3* other)
    {
        AssignCharBufferCopy((CharBuffer2*)self, (CharBuffer2*)other);
        AssignFloatBuffer((ChannelTail*)((nint)self + 24), (ChannelTail*)((nint)other + 24));
        AssignFloatBuffer((ChannelTail*)((nint)self + 36), (ChannelTail*)((nint)other + 36));
        return self;
    }

    static internal unsafe apf* InitTripleZeroE(apf* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Each element is 48 bytes, and the begin pointer is stored at offset 0. No bounds check is
    /// made, so index must be less than CountOf48.
    /// </summary>
    static internal unsafe ao3* IndexAt48(ao4* self, uint index) => (ao3*)((int)(index * 48U) + *(int*)self);

    static internal unsafe ao3* ElementPtr48(ao4* self, uint index) => (ao3*)((int)(index * 48U) + *(int*)self);

    /// <summary>
    /// The count is the byte distance from begin (offset 0) to end (offset 4), divided by the
    /// 48-byte stride.
    /// </summary>
    static internal unsafe uint CountOf48(ao4* self) => (uint)((*(int*)((nint)self + 4) - *(int*)self) / 48);

    static internal unsafe ao3* FillRange48(aoo* self, ao3* first, uint count)
    {
        ao4* owner = (ao4*)*(int*)self;
        return a(first, count, (ao7*)owner);
    }

    static internal unsafe aoo* SetBeginPtr48(aoo* self, ao4* owner)
    {
        *(int*)self = (int)owner;
        return self;
    }

    static internal unsafe ao7* IdentityPtr48(ao7* self) => self;

    static internal unsafe aph* InitTripleZeroF(aph* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Each element is 40 bytes and there is no bounds check, so index must be less than CountOf40.
    /// </summary>
    static internal unsafe ao2* IndexAt40(ao5* self, uint index) => (ao2*)((int)(index * 40U) + *(int*)self);

    static internal unsafe ao2* ElementPtr40(ao5* self, uint index) => (ao2*)((int)(index * 40U) + *(int*)self);

    static internal unsafe uint CountOf40(ao5* self) => (uint)((*(int*)((nint)self + 4) - *(int*)self) / 40);

    static internal unsafe aop* SetBeginPtr40(aop* self, ao5* owner)
    {
        *(int*)self = (int)owner;
        return self;
    }

    static internal unsafe ao9* IdentityPtr40(ao9* self) => self;

    static internal unsafe apj* InitTripleZeroG(apj* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe void NoOpDoubleRange(ao1* self, double* first, double* last)
    {
    }

    static internal unsafe uint GrowCapacityDouble(ao1* self, uint requested)
    {
        // Capacity is the byte span from begin (offset 0) to the capacity end (offset 8) shifted
        // right by 3, because each element is 8 bytes.
        uint capacity = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3);
        uint half = capacity >> 1;
        // The 1.5x growth is skipped when adding half would pass the limit of 536870911 elements.
        // The limit is written as limit minus half so the test itself cannot overflow. In that
        // case the caller's requested count is returned unchanged.
        if (capacity > 536870911U - half)
            return requested;
        // This is growth by one and a half. For example, a capacity of 10 gives 15; if the caller
        // asked for 20, then 20 wins.
        uint grown = half + capacity;
        return grown >= requested ? grown : requested;
    }

    static internal unsafe void CopyDoubleRangeTo(ao1* self, double* first, double* last, double* destination) => CopyDoubleRangeAndAdvance(first, last, destination, (apb*)self);

    static internal unsafe uint MaxCapacityDouble(ao1* self) => 536870911U;

    static internal unsafe double* AllocateDoubles(apb* self, uint count)
    {
        // 536870911 is the largest count whose byte size (count times 8) still fits in 32 bits.
        // Any larger count has its size forced to uint.MaxValue so that the allocation fails and
        // does not wrap to a small block.
        uint size = count << 3;
        if (536870911U < count)
            size = uint.MaxValue;
        void* memory;
        // Requests of 4096 bytes or more go through AllocateAligned, smaller nonzero requests go
        // through due, and a size of zero returns null without allocating.
        if (size >= 4096U)
            memory = AllocateAligned(size);
        else if (size != 0U)
            memory = due(size);
        else
            memory = null;
        return (double*)memory;
    }

    static internal unsafe apb* IdentityDoublePtr(apb* self) => self;

    static internal unsafe apl* InitTripleZeroH(apl* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Each element is 24 bytes and there is no bounds check, so index must be less than CountOf24.
    /// </summary>
    static internal unsafe aor* IndexAt24(NativeBuffer* self, uint index) => (aor*)((int)(index * 24U) + *(int*)self);

    static internal unsafe aor* ElementPtr24(NativeBuffer* self, uint index) => (aor*)((int)(index * 24U) + *(int*)self);

    static internal unsafe uint CountOf24(NativeBuffer* self) => (uint)((*(int*)((nint)self + 4) - *(int*)self) / 24);

    static internal unsafe aoq* SetBeginPtr24(aoq* self, NativeBuffer* owner)
    {
        *(int*)self = (int)owner;
        return self;
    }

    static internal unsafe apd* IdentityPtr24(apd* self) => self;

    static internal unsafe ao3* FillRangeFromStore(ao4* self, ao3* first, uint count) => a(first, count, (ao7*)self);

    static internal unsafe uint MaxCapacityDoubleB(apb* self) => 536870911U;

    static internal unsafe apb* CastToDoublePtr(apa* self) => (apb*)self;

    static internal unsafe void CopyDoubleRangeWithPolicy(ao1* self, double* first, double* last, double* destination, Allocator allocator) => CopyDoubleRangeAndAdvance(first, last, destination, (apb*)self);

    static internal unsafe apb* CastToDoublePtrB(api* self) => (apb*)self;

    static internal unsafe void RelocateEmptyPolicyA(ao7* self, ao7* other, Allocator allocator)
    {
    }

    static internal unsafe void RelocateEmptyPolicyB(ao9* self, ao9* other, Allocator allocator)
    {
    }

    static internal unsafe void RelocateEmptyPolicyC(apb* self, apb* other, Allocator allocator)
    {
    }

    static internal unsafe void RelocateEmptyPolicyD(apd* self, apd* other, Allocator allocator)
    {
    }

    static internal unsafe void DestroyRangePolicy48(ao3* first, ao3* last, ao7* allocator, CopyFlag flag)
    {
        if ((nint)first == (nint)last)
            return;
        do
        {
            a(first, 0U);
            first = (ao3*)((nint)first + 48);
        }
        while ((nint)first != (nint)last);
    }

    static internal unsafe void CopyDoublesPolicy(double* first, double* last, apb* allocator, Allocator policy)
    {
    }

    static internal unsafe void CopyPairsPolicy(aor* first, aor* last, apd* allocator, Allocator policy)
    {
    }

    /// <summary>
    /// The double range is copied as raw bytes. The byte count is last minus first, so an empty
    /// range copies nothing. The return value is the destination pointer advanced past the copied
    /// bytes.
    /// </summary>
    static internal unsafe double* CopyDoubleRangeAndAdvance(double* first, double* last, double* destination, apb* allocator)
    {
        uint byteCount = (uint)(int)((nint)last - (nint)first);
        a((void*)destination, (void*)first, byteCount);
        return (double*)((int)byteCount + (nint)destination);
    }

    static internal unsafe int DoubleSpanCount(double** first, double** last) => *(int*)last - *(int*)first >> 3;

    static internal unsafe void NoOpStoreRange(ao4* self, ao3* first, ao3* last)
    {
    }

    static internal unsafe uint GrowCapacity48(ao4* self, uint requested)
    {
        // The element stride is 48 bytes. 89478485 is the largest count whose size, count times
        // 48, fits in a uint. Growth follows the same one-and-a-half rule as the 8-byte arrays.
        uint capacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) / 48);
        uint half = capacity >> 1;
        // Here too the check is written as limit minus half so that capacity plus half cannot
        // overflow. For example, a capacity of 60000000 gives a half of 30000000, the total would
        // pass 89478485, and so the requested count is returned instead.
        if (capacity > 89478485U - half)
            return requested;
        uint grown = half + capacity;
        return grown >= requested ? grown : requested;
    }

    static internal unsafe void CopyStoreRangeTo(ao4* self, ao3* first, ao3* last, ao3* destination) => a(first, last, destination, (ao7*)self);

    static internal unsafe uint MaxCapacity48(ao4* self) => 89478485U;

    static internal unsafe ao3* AllocateElements48(ao7* self, uint count)
    {
        // Count times 48 can wrap when count is above 89478485. The size is then forced to
        // uint.MaxValue so the allocation fails instead of returning an undersized block.
        uint size = count * 48U;
        if (89478485U < count)
            size = uint.MaxValue;
        void* memory;
        if (size >= 4096U)
            memory = AllocateAligned(size);
        else if (size != 0U)
            memory = due(size);
        else
            memory = null;
        return (ao3*)memory;
    }

    static internal unsafe void NoOpRange40(ao5* self, ao2* first, ao2* last)
    {
    }

    /// <summary>
    /// The element stride is 40 bytes and the limit is 107374182, the largest count that keeps
    /// count times 40 within a uint.
    /// </summary>
    static internal unsafe uint GrowCapacity40(ao5* self, uint requested)
    {
        uint capacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) / 40);
        uint half = capacity >> 1;
        if (capacity > 107374182U - half)
            return requested;
        uint grown = half + capacity;
        return grown >= requested ? grown : requested;
    }

    static internal unsafe void CopyRangeTo40(ao5* self, ao2* first, ao2* last, ao2* destination) => a(first, last, destination, (ao9*)self);

    static internal unsafe uint MaxCapacity40(ao5* self) => 107374182U;

    static internal unsafe ao2* AllocateElements40(ao9* self, uint count)
    {
        // If count is above 107374182, count times 40 wraps, so the size is forced to
        // uint.MaxValue.
        uint size = count * 40U;
        if (107374182U < count)
            size = uint.MaxValue;
        void* memory;
        if (size >= 4096U)
            memory = AllocateAligned(size);
        else if (size != 0U)
            memory = due(size);
        else
            memory = null;
        return (ao2*)memory;
    }

    static internal unsafe void NoOpRange24(NativeBuffer* self, aor* first, aor* last)
    {
    }

    /// <summary>
    /// The element stride is 24 bytes and the limit is 178956970, the largest count that keeps
    /// count times 24 within a uint.
    /// </summary>
    static internal unsafe uint GrowCapacity24(NativeBuffer* self, uint requested)
    {
        uint capacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) / 24);
        uint half = capacity >> 1;
        if (capacity > 178956970U - half)
            return requested;
        uint grown = half + capacity;
        return grown >= requested ? grown : requested;
    }

    static internal unsafe void CopyRangeTo24(NativeBuffer* self, aor* first, aor* last, aor* destination) => b(first, last, destination, (apd*)self);

    static internal unsafe uint MaxCapacity24(NativeBuffer* self) => 178956970U;

    static internal unsafe aor* AllocateElements24(apd* self, uint count)
    {
        // If count is above 178956970, count times 24 wraps, so the size is forced to
        // uint.MaxValue.
        uint size = count * 24U;
        if (178956970U < count)
            size = uint.MaxValue;
        void* memory;
        if (size >= 4096U)
            memory = AllocateAligned(size);
        else if (size != 0U)
            memory = due(size);
        else
            memory = null;
        return (aor*)memory;
    }

    static internal unsafe uint MaxCapacity48B(ao7* self) => 89478485U;

    static internal unsafe ao7* CastToElementPtr(ao6* self) => (ao7*)self;

    static internal unsafe void CopyRangeToPolicy48(ao4* self, ao3* first, ao3* last, ao3* destination, Allocator allocator) => a(first, last, destination, (ao7*)self);

    static internal unsafe uint MaxCapacity40B(ao9* self) => 107374182U;

    static internal unsafe ao9* CastToElement40(ao8* self) => (ao9*)self;

    static internal unsafe void CopyRangeToPolicy40(ao5* self, ao2* first, ao2* last, ao2* destination, Allocator allocator) => a(first, last, destination, (ao9*)self);

    static internal unsafe uint MaxCapacity24B(apd* self) => 178956970U;

    static internal unsafe apd* CastToElement24(apc* self) => (apd*)self;

    static internal unsafe void CopyRangeToPolicy24(NativeBuffer* self, aor* first, aor* last, aor* destination, Allocator allocator) => b(first, last, destination, (apd*)self);

    static internal unsafe ao7* CastToStorePtr(ape* self) => (ao7*)self;

    static internal unsafe ao9* CastToStorePtrB(apg* self) => (ao9*)self;

    static internal unsafe apd* CastToElement24B(apk* self) => (apd*)self;

    static internal unsafe ao7* IdentityStorePtr(ao7* self) => self;

    static internal unsafe ao9* IdentityPtr40B(ao9* self) => self;

    static internal unsafe apb* IdentityDoublePtrB(apb* self) => self;

    static internal unsafe apd* IdentityPtr24B(apd* self) => self;

    static internal unsafe ao3* IdentityPtr48B(ao3* self) => self;

    static internal unsafe void DestroyOneStore48(ao7* self, ao3* element)
    {
        a(element, 0U);
    }

    static internal unsafe ao2* IdentityPtr40C(ao2* self) => self;

    static internal unsafe double* IdentityDoublePtrC(double* self) => self;

    static internal unsafe int DoubleSpanCountTagged(double** first, double** last, CountTag tag) => *(int*)last - *(int*)first >> 3;

    static internal unsafe double* OffsetDoublePtr(double* self, int offset) => self;

    static internal unsafe CharPtrRef* BindSpanRange(CharPtrRef* self, double** first, double** last) => self;

    static internal unsafe double* CopyDoubleRangeFull(double* first, double* last, double* destination, apb* allocator, CharPtrRef state, Allocator policy)
    {
        uint byteCount = (uint)(int)((nint)last - (nint)first);
        a((void*)destination, (void*)first, byteCount);
        return (double*)((int)byteCount + (nint)destination);
    }

    static internal unsafe void AssignDoublePtr(double** self, double* value) => *(int*)self = (int)value;

    static internal unsafe int CountStoreSpan48(ao3** first, ao3** last) => (*(int*)last - *(int*)first) / 48;

    static internal unsafe int CountElementSpan40(ao2** first, ao2** last) => (*(int*)last - *(int*)first) / 40;

    static internal unsafe int CountPairSpan24(aor** first, aor** last) => (*(int*)last - *(int*)first) / 24;

    /// <summary>
    /// This sets begin equal to the current end and returns that end. After the call the range
    /// reads as empty, so the later release step finds nothing left to destroy.
    /// </summary>
    static internal unsafe aor* TakeBeginPtr24(apq* self)
    {
        int end = *(int*)((nint)self + 4);
        *(int*)self = end;
        return (aor*)end;
    }

    static internal unsafe void NoOpPairRelease(apq* self)
    {
    }

    /// <summary>
    /// Begin and end both start at first, which is an empty construction range. The allocator is
    /// kept at offset 8 for the release step.
    /// </summary>
    static internal unsafe apq* InitPairRange(apq* self, aor* first, apd* allocator)
    {
        *(int*)self = (int)first;
        *(int*)((nint)self + 4) = (int)first;
        *(int*)((nint)self + 8) = (int)allocator;
        return self;
    }

    static internal unsafe ao2* TakeBeginPtr40(apr* self)
    {
        int end = *(int*)((nint)self + 4);
        *(int*)self = end;
        return (ao2*)end;
    }

    static internal unsafe void ReleaseElementRange40(apr* self)
    {
        a((ao2*)*(int*)self, (ao2*)*(int*)((nint)self + 4), (ao9*)*(int*)((nint)self + 8));
    }

    static internal unsafe apr* InitElementRange40(apr* self, ao2* first, ao9* allocator)
    {
        *(int*)self = (int)first;
        *(int*)((nint)self + 4) = (int)first;
        *(int*)((nint)self + 8) = (int)allocator;
        return self;
    }

    static internal unsafe ao3* TakeBeginPtr48(aps* self)
    {
        int end = *(int*)((nint)self + 4);
        *(int*)self = end;
        return (ao3*)end;
    }

    /// <summary>
    /// Only the elements already built, from begin to end, are destroyed. This cleans up partial
    /// work when building a range fails partway through.
    /// </summary>
    static internal unsafe void DestroyStoreRange48(aps* self)
    {
        ao3* cursor;
        ao3* end = (ao3*)*(int*)((nint)self + 4);
        cursor = (ao3*)*(int*)self;
        if ((nint)cursor == (nint)end)
            return;
        do
        {
            a(cursor, 0U);
            cursor = (ao3*)((nint)cursor + 48);
        }
        while ((nint)cursor != (nint)end);
    }

    static internal unsafe aps* InitStoreRange48(aps* self, ao3* first, ao7* allocator)
    {
        *(int*)self = (int)first;
        *(int*)((nint)self + 4) = (int)first;
        *(int*)((nint)self + 8) = (int)allocator;
        return self;
    }

    /// <summary>
    /// Element 40 is constructed in place at the current end. The end pointer is advanced only
    /// after construction succeeds, so a failed construction never gets destroyed.
    /// </summary>
    static internal unsafe void PushBackElement40(apr* self)
    {
        a((ao9*)*(int*)((nint)self + 8), (ao2*)*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 40;
    }

    static internal unsafe double* CopyDoubleRangeSimple(double* first, double* last, double* destination)
    {
        uint byteCount = (uint)(int)((nint)last - (nint)first);
        a((void*)destination, (void*)first, byteCount);
        return (double*)((int)byteCount + (nint)destination);
    }

    static internal unsafe ao3* IdentityStorePtrB(ao3* self) => self;

    static internal unsafe int StoreSpanCountPolicy(ao3** first, ao3** last, CountTag tag) => (*(int*)last - *(int*)first) / 48;

    static internal unsafe ao3* OffsetStorePtr(ao3* self, int offset) => self;

    static internal unsafe void AssignStorePtr(ao3** self, ao3* value) => *(int*)self = (int)value;

    static internal unsafe ao2* IdentityElementPtr40(ao2* self) => self;

    static internal unsafe int ElementSpanCountPolicy(ao2** first, ao2** last, CountTag tag) => (*(int*)last - *(int*)first) / 40;

    static internal unsafe ao2* OffsetElementPtr(ao2* self, int offset) => self;

    static internal unsafe void AssignElementPtr(ao2** self, ao2* value) => *(int*)self = (int)value;

    static internal unsafe aor* IdentityPairPtr24(aor* self) => self;

    static internal unsafe int PairSpanCountPolicy(aor** first, aor** last, CountTag tag) => (*(int*)last - *(int*)first) / 24;

    static internal unsafe aor* OffsetPairPtr(aor* self, int offset) => self;

    static internal unsafe void AssignPairPtr(aor** self, aor* value) => *(int*)self = (int)value;

    static internal unsafe aor* IdentityPairPtrB(aor* self) => self;

    static internal unsafe ao3* IdentityStorePtrC(ao3* self) => self;

    static internal unsafe ao2* IdentityElementPtrB(ao2* self) => self;

    static internal unsafe aor* IdentityPairPtrC(aor* self) => self;

    /// <summary>
    /// The value is written to the current end before the end pointer moves by one 48-byte element.
    /// </summary>
    static internal unsafe void PushBackStore48(aps* self, ao3* value)
    {
        elu((ao3*)*(int*)((nint)self + 4), value);
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 48;
    }

    static internal unsafe ao3* IdentityStorePtrD(ao3* self) => self;

    static internal unsafe void MoveStoreRange48(ao7* self, ao3* destination, ao3* source) => elu(destination, source);

    static internal unsafe ao2* IdentityElementPtrC(ao2* self) => self;

    static internal unsafe aor* IdentityPairPtrD(aor* self) => self;

    /// <summary>
    /// The index is checked against the count. When it is out of range, aw() is called before the
    /// address is formed.
    /// </summary>
    static internal unsafe aor* ReserveAndIndexPair24(NativeBuffer* self, uint index)
    {
        int begin = *(int*)self;
        if ((uint)((*(int*)((nint)self + 4) - begin) / 24) <= index)
            aw();
        return (aor*)((int)(index * 24U) + begin);
    }

    /// <summary>
    /// All three pointers move over to self, and other is left zeroed. This keeps the buffer with
    /// exactly one owner, so it cannot be freed twice.
    /// </summary>
    static internal unsafe NativeBuffer* MoveVectorPair24(NativeBuffer* self, NativeBuffer* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        *(int*)((nint)other + 8) = 0;
        return self;
    }

    static internal unsafe apd* IdentityPairAssign(apd* self, apd* other) => self;

    /// <summary>
    /// The vector is zeroed first, so if count is 0 it stays empty and the method returns false
    /// without allocating.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal unsafe bool ResetAndAllocatePairs(NativeBuffer* self, uint count)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        if (count == 0U)
            return false;
        // Counts above 178956970 would overflow count times 24, so ax() is called before any
        // allocation is made.
        if (count > 178956970U)
            ax();
        aor* storage = AllocateElements24((apd*)self, count);
        *(int*)self = (int)storage;
        *(int*)((nint)self + 4) = (int)storage;
        *(int*)((nint)self + 8) = (int)((int)count * 24 + (nint)storage);
        return true;
    }

    static internal unsafe apc* InitEmptyPairVector(apc* self, apd* allocator)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe aor* CopyRangeToPairs(NativeBuffer* self, aor* first, aor* last, aor* destination) => a(first, last, destination, (apd*)self);

    static internal unsafe apd* IdentityPairPtrE(apd* self) => self;

    static internal unsafe apk* InitEmptyPairVectorB(apk* self, Allocator3 tag, apd* allocator)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe aor* IdentityPairPtrF(aor* self) => self;

    /// <summary>
    /// The second float defaults to 1, while apu.a defaults to all zero.
    /// </summary>
    static internal unsafe WallAnalysisInput.a* InitDefaultFloatPairA(WallAnalysisInput.a* self)
    {
        *(float*)self = 0.0f;
        *(float*)((nint)self + 4) = 1f;
        return self;
    }

    static internal unsafe apu.a* InitDefaultFloatPairA(apu.a* self)
    {
        *(float*)self = 0.0f;
        *(float*)((nint)self + 4) = 0.0f;
        return self;
    }

    /// <summary>
    /// The first three fields are copied. The two effect stores are assigned. The transform list is
    /// moved, not copied, so the transform list of other is left empty.
    /// </summary>
    static internal unsafe WallAnalysisInput* CopyTransformRecord(WallAnalysisInput* self, WallAnalysisInput* other)
    {
        *(int*)self = *(int*)other;
        *(float*)((nint)self + 4) = *(float*)((nint)other + 4);
        *(float*)((nint)self + 8) = *(float*)((nint)other + 8);
        a((EffectStore*)((nint)self + 12), (EffectStore*)((nint)other + 12));
        a((EffectStore*)((nint)self + 24), (EffectStore*)((nint)other + 24));
        MoveAssignTransforms((apx*)((nint)self + 36), (apx*)((nint)other + 36));
        return self;
    }

    static internal unsafe apu* CopyTransformPairRecord(apu* self, apu* other)
    {
        // The item list and the float-pair vector are moved in that order, leaving other empty.
        MoveVector12Alt((ItemList*)self, (ItemList*)other);
        MoveAssignFloatVector((apw*)((nint)self + 12), (apw*)((nint)other + 12));
        return self;
    }

    /// <summary>
    /// This returns the last 8-byte element. It is only valid when the vector is not empty.
    /// </summary>
    static internal unsafe apu.a* LastElementMinus8(apw* self) => (apu.a*)(*(int*)((nint)self + 4) - 8);

    static internal unsafe apu.a* IndexAtDouble8(apw* self, uint index) => (apu.a*)((int)(index * 8U) + *(int*)self);

    static internal unsafe uint CountOfDouble8(apw* self) => (uint)(*(int*)((nint)self + 4) - *(int*)self >> 3);

    [return: MarshalAs(UnmanagedType.U1)]
    static internal unsafe bool IsEmptyDouble8(apw* self) => *(int*)self == *(int*)((nint)self + 4);

    static internal unsafe void ResetEndToBegin(apw* self)
    {
        *(int*)((nint)self + 4) = *(int*)self;
    }

    static internal unsafe void ReserveDouble8(apw* self, uint count)
    {
        // Storage is reallocated only when count is more than the current capacity, so reserving
        // less than the capacity does nothing.
        if (count > (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3))
        {
            // Counts above 536870911 would overflow count times 8 bytes, so av() is called first.
            if (count > 536870911U)
                av();
            emw(self, count);
        }
    }

    static internal unsafe void PushBackFloatPair(apw* self, apu.a* value)
    {
        b(self, value);
    }

    static internal unsafe void ClearFloatPairs(apw* self)
    {
        a(self);
    }

    static internal unsafe apw* MoveAssignFloatVector(apw* self, apw* other)
    {
        // A self-move is skipped. Otherwise a(self) would release the storage that is about to be
        // taken over.
        if ((nint)self != (nint)other)
        {
            // The buffer self already holds is released before the pointers of other are taken
            // over, and other is then zeroed so there is only one owner.
            a(self);
            *(int*)self = *(int*)other;
            *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
            *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
            *(int*)other = 0;
            *(int*)((nint)other + 4) = 0;
            *(int*)((nint)other + 8) = 0;
        }
        return self;
    }

    static internal unsafe apw* InitEmptyFloatVector(apw* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// This returns the last 8-byte element. It is only valid when the vector is not empty.
    /// </summary>
    static internal unsafe WallAnalysisInput.a* LastElementMinus8B(apx* self) => (WallAnalysisInput.a*)(*(int*)((nint)self + 4) - 8);

    static internal unsafe WallAnalysisInput.a* IndexAtFloat8(apx* self, uint index) => (WallAnalysisInput.a*)((int)(index * 8U) + *(int*)self);

    static internal unsafe uint CountOfFloat8(apx* self) => (uint)(*(int*)((nint)self + 4) - *(int*)self >> 3);

    static internal unsafe void ResetEndToBeginB(apx* self)
    {
        *(int*)((nint)self + 4) = *(int*)self;
    }

    static internal unsafe void ReserveFloat8(apx* self, uint count)
    {
        if (count > (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3))
        {
            // Counts above 536870911 would overflow count times 8 bytes, so au() is called first.
            if (count > 536870911U)
                au();
            a(self, count);
        }
    }

    static internal unsafe void PushBackTransform(apx* self, WallAnalysisInput.a* value)
    {
        b(self, value);
    }

    static internal unsafe void ClearTransforms(apx* self)
    {
        a(self);
    }

    static internal unsafe apx* MoveAssignTransforms(apx* self, apx* other)
    {
        // A self-move is skipped, because releasing self would also free the storage of other.
        if ((nint)self != (nint)other)
        {
            a(self);
            *(int*)self = *(int*)other;
            *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
            *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
            *(int*)other = 0;
            *(int*)((nint)other + 4) = 0;
            *(int*)((nint)other + 8) = 0;
        }
        return self;
    }

    static internal unsafe apx* InitEmptyTransforms(apx* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe apu.a** SecondPointerGap(apy* self) => (apu.a**)((nint)self + 4);

    static internal unsafe apu.a** SecondPointerGapB(apy* self) => (apu.a**)((nint)self + 4);

    static internal unsafe apu.a** FirstPointerSlot(apy* self) => (apu.a**)self;

    static internal unsafe apu.a** FirstPointerSlotB(apy* self) => (apu.a**)self;

    static internal unsafe apz* CastToPointerHolder(apy* self) => (apz*)self;

    static internal unsafe void NoOpPointerHolder(apy* self)
    {
    }

    static internal unsafe void AssignPointerHolder(apy* self, apz* allocator)
    {
    }

    static internal unsafe apy* InitEmptyPointerHolder(apy* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe void NoOpFloatRange(apw* self, apu.a* first, apu.a* last)
    {
    }

    static internal unsafe void NoOpFloatRangeB(apw* self, apu.a* first, apu.a* last)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    static internal unsafe bool HasElementsFloat(apw* self) => *(int*)((nint)self + 8) != *(int*)((nint)self + 4);

    /// <summary>
    /// This is computed from the capacity end at offset 8, so it gives the number of slots
    /// reserved, not the number of elements in use.
    /// </summary>
    static internal unsafe uint CountFloatPairs(apw* self) => (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3);

    static internal unsafe uint MaxCapacityFloatPairs(apw* self) => 536870911U;

    static internal unsafe void MoveVectorPolicyFloat(apw* self, apw* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        *(int*)((nint)other + 8) = 0;
    }

    static internal unsafe WallAnalysisInput.a** SecondPointerGapD(ap0* self) => (WallAnalysisInput.a**)((nint)self + 4);

    static internal unsafe WallAnalysisInput.a** SecondPointerGapC(ap0* self) => (WallAnalysisInput.a**)((nint)self + 4);

    static internal unsafe WallAnalysisInput.a** FirstPointerSlotC(ap0* self) => (WallAnalysisInput.a**)self;

    static internal unsafe WallAnalysisInput.a** FirstPointerSlotD(ap0* self) => (WallAnalysisInput.a**)self;

    static internal unsafe ap1* CastToPointerHolderB(ap0* self) => (ap1*)self;

    static internal unsafe void NoOpPointerHolderB(ap0* self)
    {
    }

    static internal unsafe void AssignPointerHolderB(ap0* self, ap1* allocator)
    {
    }

    static internal unsafe ap0* InitEmptyPointerHolderB(ap0* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    static internal unsafe void NoOpTransformRange(apx* self, WallAnalysisInput.a* first, WallAnalysisInput.a* last)
    {
    }

    static internal unsafe void NoOpTransformRangeB(apx* self, WallAnalysisInput.a* first, WallAnalysisInput.a* last)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    static internal unsafe bool HasElementsTransform(apx* self) => *(int*)((nint)self + 8) != *(int*)((nint)self + 4);

    /// <summary>
    /// This is computed from the capacity end at offset 8, so it gives the number of slots
    /// reserved, not the number of elements in use.
    /// </summary>
    static internal unsafe uint CountTransforms(apx* self) => (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3);

    static internal unsafe uint MaxCapacityTransforms(apx* self) => 536870911U;

    static internal unsafe void MoveVectorPolicyTransform(apx* self, apx* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        *(int*)((nint)other + 8) = 0;
    }

    static internal unsafe apz* CastToPointerHolderC(ap2* self) => (apz*)self;

    static internal unsafe uint MaxCapacityPointerHolder(apz* self) => 536870911U;

    static internal unsafe apu.a** ThirdPointerGap(apy* self) => (apu.a**)((nint)self + 8);

    static internal unsafe apu.a** ThirdPointerGapB(apy* self) => (apu.a**)((nint)self + 8);

    static internal unsafe ap4* CastToPointerHolderD(apy* self) => (ap4*)self;

    static internal unsafe ap4* CastToPointerHolderE(apy* self) => (ap4*)self;

    static internal unsafe apz* CastToPointerHolderF(apy* self) => (apz*)self;

    static internal unsafe void CopyFloatRangeTo(apw* self, apu.a* first, apu.a* last, apu.a* destination) => a(first, last, destination, (apz*)self);

    static internal unsafe void MoveVectorPolicyFloatB(apw* self, apw* other, Allocator allocator)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        *(int*)((nint)other + 8) = 0;
    }

    static internal unsafe apu.a* AllocateFloatPairs(apz* self, uint count)
    {
        // If count is above 536870911, the size is forced to uint.MaxValue so that count times 8
        // cannot wrap to a small allocation.
        uint size = count << 3;
        if (536870911U < count)
            size = uint.MaxValue;
        void* memory;
        if (size >= 4096U)
            memory = AllocateAligned(size);
        else if (size != 0U)
            memory = due(size);
        else
            memory = null;
        return (apu.a*)memory;
    }

    static internal unsafe ap1* CastToPointerHolderG(ap5* self) => (ap1*)self;

    static internal unsafe uint MaxCapacityPointerHolderB(ap1* self) => 536870911U;

    static internal unsafe WallAnalysisInput.a** ThirdPointerGapC(ap0* self) => (WallAnalysisInput.a**)((nint)self + 8);
}
