/*
 * Helpers over raw memory for a tagged 16-byte value record and for the growable arrays and text
 * buffers that hold or describe such records. A value keeps an int tag at offset 0 and its payload
 * at offset 8. The payload is a double, int or long for tags 2, 3 and 4, and a 32-bit pointer to a
 * 12-byte list for tag 6. Lists, int vectors and pointer stacks share one layout of three 32-bit
 * pointers: begin at 0, end at 4 and capacity end at 8. Counts are therefore pointer differences
 * shifted by the element size, and pushes advance end in place, handing the full case to other
 * members of the class. Text buffers keep a length at offset 16 and a capacity at offset 20,
 * storing characters inline below 16 and behind a pointer otherwise, and the Base64 encoder and
 * checker read them that way.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Turns value into a list value: it writes tag 6, obtains a 12-byte block from due and, when
    /// that is non-null, builds it from source with a. If a throws, constructed stays false and the
    /// finally block passes the block and its size to a before the exception leaves. A null block
    /// is stored as a null list pointer. The pointer is kept as a 32-bit value at offset 8, where
    /// GetListPointer reads it back.
    /// </summary>
    internal static unsafe NativeHandle* AssignListValue(NativeHandle* value, EntryList2* source)
    {
        *(int*)value = 6;
        EntryList2* copy = (EntryList2*)due(12u);
        bool constructed = false;
        EntryList2* result;
        try
        {
            if (copy != null)
            {
                result = a(copy, source);
            }
            else
            {
                result = null;
            }
            // Set only after a returns, so the finally block can tell a completed build from an
            // exception.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                a((void*)copy, 12u);
            }
        }
        *(int*)((nint)value + 8) = (int)result;
        return value;
    }

    /// <summary>
    /// Reports whether the tag is 1; the U1 marshalling returns the bool as a single byte to native
    /// callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTrueValue(NativeHandle* value)
    {
        return (byte)((*(int*)value == 1) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNumericValue(NativeHandle* value)
    {
        int tag = *(int*)value;
        int result;
        if (tag != 2 && tag != 3 && tag != 4)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return (byte)result != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDoubleValue(NativeHandle* value)
    {
        return (byte)((*(int*)value == 2) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIntValue(NativeHandle* value)
    {
        // Tag 3 marks a 32-bit int payload at offset 8.
        return (byte)((*(int*)value == 3) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLongValue(NativeHandle* value)
    {
        // Tag 4 marks a 64-bit long payload at offset 8.
        return (byte)((*(int*)value == 4) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsListValue(NativeHandle* value)
    {
        // Tag 6 is the tag AssignListValue writes, with a list pointer at offset 8.
        return (byte)((*(int*)value == 6) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the address of the payload at offset 8 without checking the tag, so the caller must
    /// already know what the value holds.
    /// </summary>
    internal static unsafe bool* GetBoolPointer(NativeHandle* value)
    {
        return (bool*)((nint)value + 8);
    }

    /// <summary>
    /// Converts by tag: 2 reads the double, 3 widens the int and 4 converts the long, which can
    /// round once it exceeds 2^53. Any other tag, such as a list, yields 0.0 rather than failing.
    /// </summary>
    internal static unsafe double ToDoubleValue(NativeHandle* value)
    {
        double result;
        switch (*(int*)value)
        {
            case 2:
                result = *(double*)((nint)value + 8);
                break;
            case 3:
                result = *(int*)((nint)value + 8);
                break;
            case 4:
                result = *(long*)((nint)value + 8);
                break;
            default:
                result = 0.0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Same tag switch narrowed to int: a double is truncated toward zero, so 2.9 gives 2 and -2.9
    /// gives -2, and a long is cast to int. Non-numeric tags give 0.
    /// </summary>
    internal static unsafe int ToIntValue(NativeHandle* value)
    {
        int result;
        switch (*(int*)value)
        {
            case 2:
                result = (int)(*(double*)((nint)value + 8));
                break;
            case 3:
                result = *(int*)((nint)value + 8);
                break;
            case 4:
                result = (int)(*(long*)((nint)value + 8));
                break;
            default:
                result = 0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Reads offset 8 as a list pointer with no tag check; AssignListValue writes this slot.
    /// </summary>
    internal static unsafe EntryList2* GetListPointer(NativeHandle* value)
    {
        return (EntryList2*)*(int*)((nint)value + 8);
    }

    /// <summary>
    /// Reads the same offset-8 slot as GetListPointer, also as an EntryList2 pointer and also
    /// without checking the tag.
    /// </summary>
    internal static unsafe EntryList2* GetObjectPointer(NativeHandle* value)
    {
        return (EntryList2*)*(int*)((nint)value + 8);
    }

    /// <summary>
    /// Transfers a render state field by field. The int buffers at 0 and 12 and the int vectors at
    /// 44, 56, 68 and 80 are moved, so those members of source are zeroed afterwards. The floats at
    /// 24 and 28, the ints at 32 and 40 and the bytes at 36 and 37 are plainly copied.
    /// </summary>
    internal static unsafe RenderState2* CopyRenderState(RenderState2* target, RenderState2* source)
    {
        MoveIntBuffer((ChannelTail*)target, (ChannelTail*)source);
        MoveIntBuffer((ChannelTail*)((nint)target + 12), (ChannelTail*)((nint)source + 12));
        *(float*)((nint)target + 24) = *(float*)((nint)source + 24);
        *(float*)((nint)target + 28) = *(float*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        *(byte*)((nint)target + 36) = *(byte*)((nint)source + 36);
        *(byte*)((nint)target + 37) = *(byte*)((nint)source + 37);
        *(int*)((nint)target + 40) = *(int*)((nint)source + 40);
        MoveIntVector((BoolList*)((nint)target + 44), (BoolList*)((nint)source + 44));
        MoveIntVector((BoolList*)((nint)target + 56), (BoolList*)((nint)source + 56));
        MoveIntVector((BoolList*)((nint)target + 68), (BoolList*)((nint)source + 68));
        MoveIntVector((BoolList*)((nint)target + 80), (BoolList*)((nint)source + 80));
        return target;
    }

    /// <summary>
    /// value is never read; the result depends only on whether handle is non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasHandleValue(NativeHandle* value, Handle2* handle)
    {
        int result;
        if (handle != null)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }

    /// <summary>
    /// Adds index*4 to the begin pointer at offset 0 with no bounds check; index 3 on a vector
    /// starting at address 1000 gives 1012.
    /// </summary>
    internal static unsafe int* GetIntElement(BoolList* vector, uint index)
    {
        return (int*)((int)(index * 4u) + *(int*)vector);
    }

    /// <summary>
    /// Same address computation as GetIntElement.
    /// </summary>
    internal static unsafe int* GetIntSlot(BoolList* vector, uint index)
    {
        return (int*)((int)(index * 4u) + *(int*)vector);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIntVectorEmpty(BoolList* vector)
    {
        // Empty when begin equals end, so a zeroed vector, as left by a move, counts as empty.
        return (byte)((*(int*)vector == *(int*)((nint)vector + 4)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Compares count with the capacity in ints, (capacity end - begin) &gt;&gt; 2, and does
    /// nothing when it already fits. 1073741823 is 2^30 - 1, the largest count whose byte size
    /// count*4 fits in 32 bits. Larger requests call dp, and then c is called with the count.
    /// </summary>
    internal static unsafe void ReserveIntVector(BoolList* vector, uint count)
    {
        if (count > (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2))
        {
            if (count > 1073741823u)
            {
                dp();
            }
            c(vector, count);
        }
    }

    /// <summary>
    /// Transfers source's storage to target. After a is called on target, its three pointers are
    /// overwritten with source's and source is zeroed, leaving it empty. The self check matters:
    /// without it, moving a vector onto itself would run a on it and then zero it.
    /// </summary>
    internal static unsafe BoolList* MoveIntVector(BoolList* target, BoolList* source)
    {
        if (target != source)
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

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIntBufferEmpty(ChannelTail* buffer)
    {
        // Same begin-equals-end emptiness test as IsIntVectorEmpty, for a ChannelTail.
        return (byte)((*(int*)buffer == *(int*)((nint)buffer + 4)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Same capacity test as ReserveIntVector for a ChannelTail, with dv on a count above 2^30 - 1
    /// and then bxr.
    /// </summary>
    internal static unsafe void ReserveIntBuffer(ChannelTail* buffer, uint count)
    {
        if (count > (uint)(*(int*)((nint)buffer + 8) - *(int*)buffer >> 2))
        {
            if (count > 1073741823u)
            {
                dv();
            }
            bxr(buffer, count);
        }
    }

    /// <summary>
    /// Same transfer as MoveIntVector for a ChannelTail, calling b on target before taking over
    /// source's pointers.
    /// </summary>
    internal static unsafe ChannelTail* MoveIntBuffer(ChannelTail* target, ChannelTail* source)
    {
        if (target != source)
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
    /// Values lie 16 bytes apart, so index 2 is 32 bytes past begin; there is no bounds check.
    /// </summary>
    internal static unsafe NativeHandle* GetValueAt(EntryList2* list, uint index)
    {
        return (NativeHandle*)((int)(index * 16u) + *(int*)list);
    }

    internal static unsafe void AddValue(EntryList2* list, NativeHandle* value)
    {
        PushValue(list, value);
    }

    /// <summary>
    /// Appends a copy of value. When end differs from capacity end there is room: b builds the new
    /// element at end and end moves on by 16. When they match, the list is full and biq receives
    /// the list, the end position and the value.
    /// </summary>
    internal static unsafe void PushValue(EntryList2* list, NativeHandle* value)
    {
        uint end = (uint)(*(int*)((nint)list + 4));
        int hasRoom;
        if (*(int*)((nint)list + 8) == (int)end)
        {
            hasRoom = 0;
        }
        else
        {
            hasRoom = 1;
        }
        if ((byte)hasRoom != 0)
        {
            b((NativeHandle*)end, value);
            *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 16;
        }
        else
        {
            biq(list, (NativeHandle*)end, value);
        }
    }

    /// <summary>
    /// Builds at end and advances it without any capacity test, so the caller must have made room
    /// first, for example through ReserveValueList.
    /// </summary>
    internal static unsafe void AppendValue(EntryList2* list, NativeHandle* value)
    {
        b((NativeHandle*)*(int*)((nint)list + 4), value);
        *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 16;
    }

    /// <summary>
    /// Zeroes begin, end and capacity end, giving an empty list with no storage that HasValues
    /// reports as empty.
    /// </summary>
    internal static unsafe EntryList2* InitValueList(EntryList2* list)
    {
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        return list;
    }

    /// <summary>
    /// Does nothing with either argument.
    /// </summary>
    internal static unsafe void IgnoreSinkPair(ObjectLink* link, IntStorage* storage)
    {
    }

    /// <summary>
    /// Takes over source's three pointers and zeroes source. Unlike MoveIntVector it has no self
    /// check, does not call a on target and ignores allocator, so whatever target held is
    /// overwritten as is.
    /// </summary>
    internal static unsafe void MoveIntVectorWithAllocator(BoolList* target, BoolList* source, Allocator allocator)
    {
        *(int*)target = *(int*)source;
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)source = 0;
        *(int*)((nint)source + 4) = 0;
        *(int*)((nint)source + 8) = 0;
    }

    internal static unsafe void IgnoreStreamPair(FloatRangeBuffer* buffer, FloatAllocator* allocator)
    {
    }

    /// <summary>
    /// Same transfer as MoveIntVectorWithAllocator for a ChannelTail, again without calling b on
    /// target first.
    /// </summary>
    internal static unsafe void MoveIntBufferWithAllocator(ChannelTail* target, ChannelTail* source, Allocator allocator)
    {
        *(int*)target = *(int*)source;
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)source = 0;
        *(int*)((nint)source + 4) = 0;
        *(int*)((nint)source + 8) = 0;
    }

    /// <summary>
    /// Zeroes the three ints of the triple.
    /// </summary>
    internal static unsafe IntTriple2* InitIntTriple(IntTriple2* triple)
    {
        *(int*)triple = 0;
        *(int*)((nint)triple + 4) = 0;
        *(int*)((nint)triple + 8) = 0;
        return triple;
    }

    internal static unsafe void NoOpRange(EntryList2* list, NativeHandle* first, NativeHandle* last)
    {
    }

    /// <summary>
    /// True when begin and end differ; a list from InitValueList gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValues(EntryList2* list)
    {
        int result;
        if (*(int*)list == *(int*)((nint)list + 4))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Same body as MoveIntVectorWithAllocator.
    /// </summary>
    internal static unsafe void MoveIntVectorWithAlloc(BoolList* target, BoolList* source, Allocator allocator)
    {
        *(int*)target = *(int*)source;
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)source = 0;
        *(int*)((nint)source + 4) = 0;
        *(int*)((nint)source + 8) = 0;
    }

    /// <summary>
    /// Same body as MoveIntBufferWithAllocator.
    /// </summary>
    internal static unsafe void MoveIntBufferWithAlloc(ChannelTail* target, ChannelTail* source, Allocator allocator)
    {
        *(int*)target = *(int*)source;
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)source = 0;
        *(int*)((nint)source + 4) = 0;
        *(int*)((nint)source + 8) = 0;
    }

    internal static unsafe void CopySinkNothing(ObjectLink* target, ObjectLink* source)
    {
    }

    internal static unsafe void CopyStreamNothing(FloatRangeBuffer* target, FloatRangeBuffer* source)
    {
    }

    internal static unsafe double ToDoubleSafe(NativeHandle* value)
    {
        switch (*(int*)value)
        {
            case 2:
                return *(double*)((nint)value + 8);
            case 3:
                return *(int*)((nint)value + 8);
            case 4:
                return *(long*)((nint)value + 8);
        }
        return 0.0;
    }

    /// <summary>
    /// Same conversion as ToIntValue, returning from each case directly.
    /// </summary>
    internal static unsafe int ToIntSafe(NativeHandle* value)
    {
        switch (*(int*)value)
        {
            case 2:
                return (int)(*(double*)((nint)value + 8));
            case 3:
                return *(int*)((nint)value + 8);
            case 4:
                return (int)(*(long*)((nint)value + 8));
        }
        return 0;
    }

    internal static unsafe BoolList* IdentityIntVector(BoolList* vector)
    {
        return vector;
    }

    internal static unsafe BoolList* IdentityIntVectorRef(BoolList* vector)
    {
        return vector;
    }

    internal static unsafe ChannelTail* IdentityIntBuffer(ChannelTail* buffer)
    {
        return buffer;
    }

    internal static unsafe ChannelTail* IdentityIntBufferRef(ChannelTail* buffer)
    {
        return buffer;
    }

    internal static unsafe NativeHandle* IdentityValue(NativeHandle* value)
    {
        return value;
    }

    internal static unsafe NativeHandle* IdentityValueRef(NativeHandle* value)
    {
        return value;
    }

    /// <summary>
    /// range is ignored; only b(destination, source) runs.
    /// </summary>
    internal static unsafe void ForwardPairValues(CountRef* range, NativeHandle* destination, NativeHandle* source)
    {
        b(destination, source);
    }

    internal static unsafe void CopySinkNullAlt(IntStorage* target, IntStorage* source)
    {
    }

    internal static unsafe void CopyStreamNullAlt(FloatAllocator* target, FloatAllocator* source)
    {
    }

    /// <summary>
    /// Zeroes three ints; tag is not read.
    /// </summary>
    internal static unsafe Header2* InitHeader(Header2* header, InitTag tag)
    {
        *(int*)header = 0;
        *(int*)((nint)header + 4) = 0;
        *(int*)((nint)header + 8) = 0;
        return header;
    }

    /// <summary>
    /// Proposes a new element count for a list of 16-byte elements: the current capacity plus half
    /// of it, or requested when that is larger. For example, capacity 10 gives half 5 and a total
    /// of 15, so a request for 11 yields 15 and one for 20 yields 20. The early return stops half +
    /// capacity from passing 268435455, the largest count ReserveValueList accepts; near that
    /// limit, requested is returned unchanged.
    /// </summary>
    internal static unsafe uint GrowCapacity(EntryList2* list, uint requested)
    {
        uint capacity = (uint)(*(int*)((nint)list + 8) - *(int*)list >> 4);
        uint grown;
        uint half = capacity >> 1;
        if (capacity > 268435455u - half)
        {
            return requested;
        }
        grown = half + capacity;
        uint result;
        if (grown >= requested)
        {
            result = grown;
        }
        else
        {
            result = requested;
        }
        return result;
    }

    /// <summary>
    /// Passes the range and destination to b, with the list itself cast to CountRef as the last
    /// argument.
    /// </summary>
    internal static unsafe void InsertRangeValues(EntryList2* list, NativeHandle* first, NativeHandle* last, NativeHandle* destination)
    {
        b(first, last, destination, (CountRef*)list);
    }

    /// <summary>
    /// Same call shape as InsertRangeValues but through a, whose returned position is handed back.
    /// </summary>
    internal static unsafe NativeHandle* InsertRangeValuesResult(EntryList2* list, NativeHandle* first, NativeHandle* last, NativeHandle* destination)
    {
        return a(first, last, destination, (CountRef*)list);
    }

    internal static unsafe CountRef* IdentityValueRange(CountRef* range)
    {
        return range;
    }

    /// <summary>
    /// flag is ignored; the call is the same as InsertRangeValues.
    /// </summary>
    internal static unsafe void InsertRangeWithPolicy(EntryList2* list, NativeHandle* first, NativeHandle* last, NativeHandle* destination, CopyFlag flag)
    {
        b(first, last, destination, (CountRef*)list);
    }

    internal static unsafe void MoveSinkNullAlt(IntStorage* target, IntStorage* source, Allocator allocator)
    {
    }

    internal static unsafe void MoveStreamNullAlt(FloatAllocator* target, FloatAllocator* source, Allocator allocator)
    {
    }

    internal static unsafe IntStorage* IdentitySinkNullAlt(IntStorage* storage)
    {
        return storage;
    }

    internal static unsafe FloatAllocator* IdentityStreamNullAlt(FloatAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Builds at the end pointer at offset 4 of the Range16 and advances it by one 16-byte record,
    /// with no capacity check.
    /// </summary>
    internal static unsafe void PushValueSink(Range16* range, NativeHandle* value)
    {
        b((NativeHandle*)*(int*)((nint)range + 4), value);
        *(int*)((nint)range + 4) = *(int*)((nint)range + 4) + 16;
    }

    internal static unsafe Point3* GetRecord12At(Buffer122* buffer, uint index)
    {
        // 12-byte records counted from the begin pointer at offset 0: index 5 lies 60 bytes in.
        return (Point3*)((int)(index * 12u) + *(int*)buffer);
    }

    internal static unsafe Record48* GetRecord48At(Point3* buffer, uint index)
    {
        // 48-byte records counted from the pointer at offset 0: index 2 lies 96 bytes in.
        return (Record48*)((int)(index * 48u) + *(int*)buffer);
    }

    /// <summary>
    /// Finds where the characters live. A capacity at offset 20 below 16 means they sit inline at
    /// the start of the buffer; 16 or more means offset 0 holds a pointer to them.
    /// GetCharBufferEnd, AppendCharBuffer, AssignCharBufferCopy and IsValidBase64 repeat this test.
    /// </summary>
    internal static unsafe sbyte* GetCharPointer(CharBuffer2* buffer)
    {
        sbyte* text = (sbyte*)buffer;
        int onHeap;
        if (16u > (uint)(*(int*)((nint)buffer + 20)))
        {
            onHeap = 0;
        }
        else
        {
            onHeap = 1;
        }
        if ((byte)onHeap != 0)
        {
            text = (sbyte*)*(int*)buffer;
        }
        return text;
    }

    /// <summary>
    /// Returns 1 for ASCII digits (48-57), upper-case letters (65-90), lower-case letters (97-122),
    /// '+' (43) and '/' (47), and 0 otherwise. '=' (61) is not in the set, so callers test padding
    /// separately.
    /// </summary>
    internal static int IsBase64Char(sbyte character)
    {
        if ((48 <= character && character <= 57)
            || (65 <= character && character <= 90)
            || (97 <= character && character <= 122)
            || character == 43
            || character == 47)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Base64-encodes length bytes from data into output and returns false only when output is
    /// null. Each full group of three bytes becomes four characters looked up in the table j5 by
    /// 6-bit index. A trailing one or two bytes are written with two or one '=' (61) padding
    /// characters.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EncodeBase64(sbyte* data, uint length, CharBuffer2* output)
    {
        if (output == null)
        {
            return false;
        }
        // bnb is called on output with 0 before anything is reserved or appended.
        bnb(output, 0u);
        // remainder is length mod 3, and padding maps remainder 1 to 2 and remainder 2 to 1: the
        // number of '=' characters needed.
        int remainder = (int)length - (int)(length / 3u) * 3;
        int padding = (remainder & 1) * 2 + (remainder >> 1 & 1);
        // (length + padding) * 4 / 3 is the encoded length. For 5 bytes, remainder 2 gives padding
        // 1 and (6*4)/3 = 8 characters, which c receives.
        c(output, (uint)((padding + (int)length) << 2) / 3u);
        uint index = 0u;
        // The check keeps length - 3 from wrapping as a uint for inputs of 0, 1 or 2 bytes; an
        // empty input appends nothing and still returns true.
        if (length >= 3u)
        {
            // lastFull is the last index at which a whole group still starts. With 5 bytes it is
            // 2, so the loop runs once and index ends at 3.
            uint lastFull = length - 3u;
            do
            {
                byte first = *(byte*)((nint)data + (int)index);
                byte second = *(byte*)((nint)data + (int)index + 1);
                byte third = *(byte*)((nint)data + (int)index + 2);
                // The four indexes are: the top six bits of first; the low two of first with the
                // top four of second; the low four of second with the top two of third; and the
                // low six of third.
                b(output, *(sbyte*)((nint)j5 + (first >> 2)));
                b(output, *(sbyte*)((nint)j5 + (first & 3) * 16 + (second >> 4)));
                b(output, *(sbyte*)((nint)j5 + (second & 15) * 4 + (third >> 6)));
                b(output, *(sbyte*)((nint)j5 + (third & 63)));
                index = index + 3u;
            }
            while (index <= lastFull);
        }
        // With padding 2 one byte is left. It gives two characters, the second built from only its
        // low two bits shifted up, followed by two '='.
        if (padding == 2)
        {
            byte first = *(byte*)((nint)data + (int)index);
            b(output, *(sbyte*)((nint)j5 + (first >> 2)));
            b(output, *(sbyte*)((nint)j5 + (first & 3) * 16));
            b(output, (sbyte)61);
            b(output, (sbyte)61);
        }
        else if (padding == 1)
        {
            // With padding 1 two bytes remain, giving three characters and one '='.
            byte first = *(byte*)((nint)data + (int)index);
            byte second = *(byte*)((nint)data + (int)index + 1);
            b(output, *(sbyte*)((nint)j5 + (first >> 2)));
            b(output, *(sbyte*)((nint)j5 + (first & 3) * 16 + (second >> 4)));
            b(output, *(sbyte*)((nint)j5 + (second & 15) * 4));
            b(output, (sbyte)61);
        }
        return true;
    }

    /// <summary>
    /// Checks the shape of the buffer's text. It needs at least 4 characters, all but the last two
    /// from IsBase64Char's set. The second-to-last must be such a character, or '=' followed by
    /// '='. The last must be such a character or '='. For an 8-character text, positions 0 to 5
    /// must be in the set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsValidBase64(CharBuffer2* buffer)
    {
        sbyte* text = (sbyte*)buffer;
        int onHeap;
        if (16u > (uint)(*(int*)((nint)buffer + 20)))
        {
            onHeap = 0;
        }
        else
        {
            onHeap = 1;
        }
        if ((byte)onHeap != 0)
        {
            text = (sbyte*)*(int*)buffer;
        }
        // Length comes from offset 16. Fewer than 4 characters fails at once, which also keeps
        // length - 2 from wrapping.
        uint length = (uint)(*(int*)((nint)buffer + 16));
        if (length < 4u)
        {
            return false;
        }
        uint index = 0u;
        uint limit = length - 2u;
        while (index < limit)
        {
            if (IsBase64Char(*(sbyte*)((nint)text + (int)index)) == 0)
            {
                return false;
            }
            index = index + 1u;
        }
        sbyte character = *(sbyte*)((nint)text + (int)index);
        // A '=' here passes only when the final character is also '='.
        if (character == 61)
        {
            if (*(sbyte*)((nint)text + (int)index + 1) != 61)
            {
                return false;
            }
        }
        else if (IsBase64Char(character) == 0)
        {
            return false;
        }
        index = index + 1u;
        // The final character may be '=' or any character from the set.
        character = *(sbyte*)((nint)text + (int)index);
        if (character != 61 && IsBase64Char(character) == 0)
        {
            return false;
        }
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullValue(NativeHandle* value)
    {
        // Tag 0 is the tag this test treats as null.
        return (byte)((*(int*)value == 0) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTagSeven(NativeHandle* value)
    {
        // Reports only whether the tag equals 7.
        return (byte)((*(int*)value == 7) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Like ToIntValue but to long: an int widens without loss and a double is truncated toward
    /// zero.
    /// </summary>
    internal static unsafe long ToLongValue(NativeHandle* value)
    {
        long result;
        switch (*(int*)value)
        {
            case 2:
                result = (long)(*(double*)((nint)value + 8));
                break;
            case 3:
                result = *(int*)((nint)value + 8);
                break;
            case 4:
                result = *(long*)((nint)value + 8);
                break;
            default:
                result = 0L;
                break;
        }
        return result;
    }

    /// <summary>
    /// Treats holder as a value record and hands it with source to a; holder is returned so calls
    /// can chain.
    /// </summary>
    internal static unsafe ValueHolder* AssignFromValueSource(ValueHolder* holder, Matrix4* source)
    {
        a((NativeHandle*)holder, source);
        return holder;
    }

    /// <summary>
    /// Same list assignment as AssignListValue applied to a ValueHolder. It writes tag 6 at offset
    /// 0 and the list pointer at offset 8, and passes the 12-byte block back to a if building it
    /// throws.
    /// </summary>
    internal static unsafe ValueHolder* AssignListValueHolder(ValueHolder* holder, EntryList2* source)
    {
        *(int*)holder = 6;
        EntryList2* copy = (EntryList2*)due(12u);
        bool constructed = false;
        EntryList2* result;
        try
        {
            if (copy != null)
            {
                result = a(copy, source);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                a((void*)copy, 12u);
            }
        }
        *(int*)((nint)holder + 8) = (int)result;
        return holder;
    }

    /// <summary>
    /// Passes the holder, viewed as a value record, to e.
    /// </summary>
    internal static unsafe void DisposeValueHolder(ValueHolder* holder)
    {
        e((NativeHandle*)holder);
    }

    /// <summary>
    /// Each GetNullItem method ignores block and returns null.
    /// </summary>
    internal static unsafe ItemH* GetNullItemG(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemA* GetNullItemA(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemC* GetNullItemC(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemI* GetNullItemI(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemJ* GetNullItemJ(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemE* GetNullItemE(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemB* GetNullItemB(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemD* GetNullItemD(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ErrorMessage* GetNullItemG2(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemF* GetNullItemF(NativeBlock* block)
    {
        return null;
    }

    /// <summary>
    /// Each ResolveItem method likewise ignores block and returns null.
    /// </summary>
    internal static unsafe ItemH* ResolveItemH(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemA* ResolveItemA(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemC* ResolveItemC(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemI* ResolveItemI(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemJ* ResolveItemJ(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemE* ResolveItemE(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemB* ResolveItemB(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemD* ResolveItemD(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ErrorMessage* ResolveItemG(NativeBlock* block)
    {
        return null;
    }

    internal static unsafe ItemF* ResolveItemF(NativeBlock* block)
    {
        return null;
    }

    /// <summary>
    /// Each Identity method for the item types returns its argument unchanged.
    /// </summary>
    internal static unsafe ItemH* IdentityItemH(ItemH* item)
    {
        return item;
    }

    internal static unsafe ItemH* IdentityItemHRef(ItemH* item)
    {
        return item;
    }

    internal static unsafe ItemA* IdentityItemA(ItemA* item)
    {
        return item;
    }

    internal static unsafe ItemA* IdentityItemARef(ItemA* item)
    {
        return item;
    }

    /// <summary>
    /// The CharBuffer2 sits 4 bytes into an ItemA.
    /// </summary>
    internal static unsafe CharBuffer2* GetItemAPayload(ItemA* item)
    {
        return (CharBuffer2*)((nint)item + 4);
    }

    internal static unsafe ItemC* IdentityItemC(ItemC* item)
    {
        return item;
    }

    internal static unsafe ItemC* IdentityItemCRef(ItemC* item)
    {
        return item;
    }

    internal static unsafe ItemI* IdentityItemI(ItemI* item)
    {
        return item;
    }

    internal static unsafe ItemI* IdentityItemIRef(ItemI* item)
    {
        return item;
    }

    /// <summary>
    /// The value record sits 48 bytes into an ItemI.
    /// </summary>
    internal static unsafe NativeHandle* GetItemIPayload(ItemI* item)
    {
        return (NativeHandle*)((nint)item + 48);
    }

    internal static unsafe ItemJ* IdentityItemJ(ItemJ* item)
    {
        return item;
    }

    internal static unsafe ItemJ* IdentityItemJRef(ItemJ* item)
    {
        return item;
    }

    internal static unsafe ItemE* IdentityItemE(ItemE* item)
    {
        return item;
    }

    internal static unsafe ItemE* IdentityItemERef(ItemE* item)
    {
        return item;
    }

    internal static unsafe ItemB* IdentityItemB(ItemB* item)
    {
        return item;
    }

    internal static unsafe ItemB* IdentityItemBRef(ItemB* item)
    {
        return item;
    }

    internal static unsafe ItemD* IdentityItemD(ItemD* item)
    {
        return item;
    }

    internal static unsafe ItemD* IdentityItemDRef(ItemD* item)
    {
        return item;
    }

    internal static unsafe ErrorMessage* IdentityItemG(ErrorMessage* item)
    {
        return item;
    }

    internal static unsafe ErrorMessage* IdentityItemGRef(ErrorMessage* item)
    {
        return item;
    }

    internal static unsafe ItemF* IdentityItemF(ItemF* item)
    {
        return item;
    }

    internal static unsafe ItemF* IdentityItemFRef(ItemF* item)
    {
        return item;
    }

    /// <summary>
    /// Returns end minus 4, the slot of the last pointer. On an empty stack that slot lies before
    /// begin, so IsRefEmpty must be false first.
    /// </summary>
    internal static unsafe NativeBlock** GetRefEnd(RefStack* stack)
    {
        return (NativeBlock**)(*(int*)((nint)stack + 4) - 4);
    }

    /// <summary>
    /// 4-byte entries from begin, with no bounds check.
    /// </summary>
    internal static unsafe NativeBlock** GetRefAt(RefStack* stack, uint index)
    {
        return (NativeBlock**)((int)(index * 4u) + *(int*)stack);
    }

    /// <summary>
    /// (end - begin) &gt;&gt; 2, so 12 bytes in use mean 3 entries.
    /// </summary>
    internal static unsafe uint GetRefCount(RefStack* stack)
    {
        return (uint)(*(int*)((nint)stack + 4) - *(int*)stack >> 2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRefEmpty(RefStack* stack)
    {
        return (byte)((*(int*)stack == *(int*)((nint)stack + 4)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Moves end back one 4-byte slot without clearing it or checking for emptiness.
    /// </summary>
    internal static unsafe void PopRef(RefStack* stack)
    {
        *(int*)((nint)stack + 4) = *(int*)((nint)stack + 4) + -4;
    }

    internal static unsafe void PushRef(RefStack* stack, NativeBlock** item)
    {
        b(stack, item);
    }

    internal static unsafe void InsertRef(RefStack* stack, NativeBlock** item)
    {
        cls(stack, item);
    }

    internal static unsafe void ClearRef(RefStack* stack)
    {
        a(stack);
    }

    /// <summary>
    /// Zeroes begin, end and capacity end, leaving an empty stack with no storage.
    /// </summary>
    internal static unsafe RefStack* InitRef(RefStack* stack)
    {
        *(int*)stack = 0;
        *(int*)((nint)stack + 4) = 0;
        *(int*)((nint)stack + 8) = 0;
        return stack;
    }

    /// <summary>
    /// Pointer stack B uses the RefStack layout, and this end slot likewise needs a non-empty
    /// stack.
    /// </summary>
    internal static unsafe ItemB** GetPointerStackBEnd(ObjectArrayRef* stack)
    {
        return (ItemB**)(*(int*)((nint)stack + 4) - 4);
    }

    internal static unsafe ItemB** GetPointerStackBAt(ObjectArrayRef* stack, uint index)
    {
        return (ItemB**)((int)(index * 4u) + *(int*)stack);
    }

    internal static unsafe ItemB** GetPointerStackBAtAlt(ObjectArrayRef* stack, uint index)
    {
        return (ItemB**)((int)(index * 4u) + *(int*)stack);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPointerStackBEmpty(ObjectArrayRef* stack)
    {
        return (byte)((*(int*)stack == *(int*)((nint)stack + 4)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Drops the last entry by moving end back 4 bytes, unchecked.
    /// </summary>
    internal static unsafe void PopPointerStackB(ObjectArrayRef* stack)
    {
        *(int*)((nint)stack + 4) = *(int*)((nint)stack + 4) + -4;
    }

    /// <summary>
    /// Same capacity test as ReserveIntVector for 4-byte entries, calling dr on a count above 2^30
    /// - 1 and then a.
    /// </summary>
    internal static unsafe void ReservePointerStackB(ObjectArrayRef* stack, uint count)
    {
        if (count > (uint)(*(int*)((nint)stack + 8) - *(int*)stack >> 2))
        {
            if (count > 1073741823u)
            {
                dr();
            }
            a(stack, count);
        }
    }

    internal static unsafe void PushPointerStackB(ObjectArrayRef* stack, ItemB** item)
    {
        b(stack, item);
    }

    internal static unsafe void InsertPointerStackB(ObjectArrayRef* stack, ItemB** item)
    {
        clz(stack, item);
    }

    internal static unsafe void ClearPointerStackB(ObjectArrayRef* stack)
    {
        e(stack);
    }

    internal static unsafe ObjectArrayRef* InitPointerStackB(ObjectArrayRef* stack)
    {
        *(int*)stack = 0;
        *(int*)((nint)stack + 4) = 0;
        *(int*)((nint)stack + 8) = 0;
        return stack;
    }

    internal static unsafe LinkRange* IdentityMarker(LinkRange* range)
    {
        return range;
    }

    internal static unsafe ItemA** GetPointerStackAEnd(ObjectArray* stack)
    {
        // Pointer stack A shares the same layout; end minus 4 is its last entry and needs a
        // non-empty stack.
        return (ItemA**)(*(int*)((nint)stack + 4) - 4);
    }

    internal static unsafe ItemA** GetPointerStackAAt(ObjectArray* stack, uint index)
    {
        return (ItemA**)((int)(index * 4u) + *(int*)stack);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPointerStackAEmpty(ObjectArray* stack)
    {
        return (byte)((*(int*)stack == *(int*)((nint)stack + 4)) ? 1 : 0) != 0;
    }

    internal static unsafe void PopPointerStackA(ObjectArray* stack)
    {
        *(int*)((nint)stack + 4) = *(int*)((nint)stack + 4) + -4;
    }

    /// <summary>
    /// Same capacity test again, with dq on an over-large count and then a.
    /// </summary>
    internal static unsafe void ReservePointerStackA(ObjectArray* stack, uint count)
    {
        if (count > (uint)(*(int*)((nint)stack + 8) - *(int*)stack >> 2))
        {
            if (count > 1073741823u)
            {
                dq();
            }
            a(stack, count);
        }
    }

    internal static unsafe void PushPointerStackA(ObjectArray* stack, ItemA** item)
    {
        b(stack, item);
    }

    internal static unsafe void ClearPointerStackA(ObjectArray* stack)
    {
        e(stack);
    }

    internal static unsafe ObjectArray* InitPointerStackA(ObjectArray* stack)
    {
        *(int*)stack = 0;
        *(int*)((nint)stack + 4) = 0;
        *(int*)((nint)stack + 8) = 0;
        return stack;
    }

    /// <summary>
    /// Compares the two stored positions; iterators from GetValueListBegin and GetValueListEnd on
    /// one list differ until advancing reaches end.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualValueIterator(ValueIterator* left, ValueIterator* right)
    {
        return (byte)(((byte)((*(int*)left == *(int*)right) ? 1 : 0) == 0) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Advances by one 16-byte value record.
    /// </summary>
    internal static unsafe ValueIterator* AdvanceValueIterator(ValueIterator* iterator)
    {
        *(int*)iterator = *(int*)iterator + 16;
        return iterator;
    }

    /// <summary>
    /// Returns the current position as a value pointer; at end it points past the last value.
    /// </summary>
    internal static unsafe NativeHandle* GetIteratorValue(ValueIterator* iterator)
    {
        return (NativeHandle*)*(int*)iterator;
    }

    internal static unsafe NativeHandle* GetIteratorValueRef(ValueIterator* iterator)
    {
        return (NativeHandle*)*(int*)iterator;
    }

    internal static unsafe ValueIterator* GetValueListEnd(EntryList2* list, ValueIterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)list + 4);
        return iterator;
    }

    internal static unsafe ValueIterator* GetValueListBegin(EntryList2* list, ValueIterator* iterator)
    {
        *(int*)iterator = *(int*)list;
        return iterator;
    }

    /// <summary>
    /// Capacity in elements is (capacity end - begin) &gt;&gt; 4. 268435455 is 2^28 - 1, the
    /// largest count whose 16-byte total fits in 32 bits, and larger requests call d5 before c.
    /// </summary>
    internal static unsafe void ReserveValueList(EntryList2* list, uint count)
    {
        if (count > (uint)(*(int*)((nint)list + 8) - *(int*)list >> 4))
        {
            if (count > 268435455u)
            {
                d5();
            }
            c(list, count);
        }
    }

    internal static unsafe void AddValueChecked(EntryList2* list, NativeHandle* value)
    {
        PushValueChecked(list, value);
    }

    /// <summary>
    /// Same as PushValue except that a full list goes to bir instead of biq.
    /// </summary>
    internal static unsafe void PushValueChecked(EntryList2* list, NativeHandle* value)
    {
        uint end = (uint)(*(int*)((nint)list + 4));
        int hasRoom;
        if (*(int*)((nint)list + 8) == (int)end)
        {
            hasRoom = 0;
        }
        else
        {
            hasRoom = 1;
        }
        if ((byte)hasRoom != 0)
        {
            b((NativeHandle*)end, value);
            *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 16;
        }
        else
        {
            bir(list, (NativeHandle*)end, value);
        }
    }

    /// <summary>
    /// Same unchecked build-and-advance as AppendValue.
    /// </summary>
    internal static unsafe void AppendValueChecked(EntryList2* list, NativeHandle* value)
    {
        b((NativeHandle*)*(int*)((nint)list + 4), value);
        *(int*)((nint)list + 4) = *(int*)((nint)list + 4) + 16;
    }

    internal static unsafe sbyte* GetDataHolderPointer(BytePtrSlot* slot)
    {
        // Reads the slot's first 32 bits as a character pointer.
        return (sbyte*)*(int*)slot;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyCharBuffer(CharBuffer2* buffer)
    {
        // Empty when the length at offset 16 is 0; capacity is not consulted.
        return (byte)((*(int*)((nint)buffer + 16) == 0) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Writes the text start plus the length into end, one past the last character: a 5-character
    /// inline text at address 100 gives 105.
    /// </summary>
    internal static unsafe CharRef* GetCharBufferEnd(CharBuffer2* buffer, CharRef* end)
    {
        sbyte* text = (sbyte*)buffer;
        int onHeap;
        if (16u > (uint)(*(int*)((nint)buffer + 20)))
        {
            onHeap = 0;
        }
        else
        {
            onHeap = 1;
        }
        if ((byte)onHeap != 0)
        {
            text = (sbyte*)*(int*)buffer;
        }
        *(int*)end = (int)(*(int*)((nint)buffer + 16) + (nint)text);
        return end;
    }

    /// <summary>
    /// Measures text by scanning to its zero terminator, so an empty string gives length 0 without
    /// entering the loop. It then appends that many characters via a; the terminator itself is not
    /// counted.
    /// </summary>
    internal static unsafe CharBuffer2* AppendCString(CharBuffer2* buffer, sbyte* text)
    {
        sbyte* cursor = text;
        if (*text != 0)
        {
            do
            {
                cursor = (sbyte*)((nint)cursor + 1);
            }
            while (*cursor != 0);
        }
        int length = (int)((nint)cursor - (nint)text);
        return a(buffer, text, (uint)length);
    }

    /// <summary>
    /// Finds source's characters with the inline-or-pointer test and appends its stored length via
    /// a, so zero bytes inside the text are included.
    /// </summary>
    internal static unsafe CharBuffer2* AppendCharBuffer(CharBuffer2* buffer, CharBuffer2* source)
    {
        sbyte* text = (sbyte*)source;
        int onHeap;
        if (16u > (uint)(*(int*)((nint)source + 20)))
        {
            onHeap = 0;
        }
        else
        {
            onHeap = 1;
        }
        if ((byte)onHeap != 0)
        {
            text = (sbyte*)*(int*)source;
        }
        return a(buffer, text, (uint)(*(int*)((nint)source + 16)));
    }

    /// <summary>
    /// Same scan-and-append as AppendCString.
    /// </summary>
    internal static unsafe CharBuffer2* AppendCStringAlt(CharBuffer2* buffer, sbyte* text)
    {
        sbyte* cursor = text;
        if (*text != 0)
        {
            do
            {
                cursor = (sbyte*)((nint)cursor + 1);
            }
            while (*cursor != 0);
        }
        int length = (int)((nint)cursor - (nint)text);
        return a(buffer, text, (uint)length);
    }

    internal static unsafe CharBuffer2* AssignCharBuffer(CharBuffer2* buffer, CharBuffer2* source)
    {
        return AssignCharBufferCopy(buffer, source);
    }

    /// <summary>
    /// Skips self-assignment; otherwise b receives source's characters and length, so buffer is
    /// never passed itself as the source of the copy.
    /// </summary>
    internal static unsafe CharBuffer2* AssignCharBufferCopy(CharBuffer2* buffer, CharBuffer2* source)
    {
        if (buffer != source)
        {
            sbyte* text = (sbyte*)source;
            int onHeap;
            if (16u > (uint)(*(int*)((nint)source + 20)))
            {
                onHeap = 0;
            }
            else
            {
                onHeap = 1;
            }
            if ((byte)onHeap != 0)
            {
                text = (sbyte*)*(int*)source;
            }
            b(buffer, text, (uint)(*(int*)((nint)source + 16)));
        }
        return buffer;
    }

    internal static unsafe NativeBlock*** GetCharHolderData(CharHolder* holder)
    {
        // Returns the address 4 bytes into the holder.
        return (NativeBlock***)((nint)holder + 4);
    }
}
