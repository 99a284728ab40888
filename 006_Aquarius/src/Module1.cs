using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// Marshaling usage functions.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each static at one address for the lifetime of the domain, so
    /// native code can hold pointers to these fields.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress FirstProgress;
    [FixedAddressValueType]
    internal static int FirstCount;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress SecondProgress;
    [FixedAddressValueType]
    internal static int SecondCount;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress ThirdProgress;
    [FixedAddressValueType]
    internal static bool IsReady;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress FourthProgress;
    [FixedAddressValueType]
    internal static delegate*<void>* CallbackPointer;
    [FixedAddressValueType]
    internal static void* ContextPointer;
    [FixedAddressValueType]
    internal static int Flags;
    [FixedAddressValueType]
    internal static uint Mask;
    [FixedAddressValueType]
    internal static delegate*<void>* HandlerPointer;

    /// <summary>
    /// A pointer encoded by EncodePointer must be passed back through DecodePointer in the same
    /// process before it is called or dereferenced.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    public static extern void* DecodePointer(void* ptr);

    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern void* EncodePointer(void* ptr);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern StringBuffer* CreateView(StreamHandle* stream, StringBuffer* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ushort* GetWideName(StreamHandle* stream);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ushort* GetNameBuffer(StreamHandle* stream);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FlushBuffers();

    [DllImport("aquariusnative.dll", EntryPoint = "??3@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void PrintLine(sbyte* text);

    [DllImport("aquariusnative.dll", EntryPoint = "??1ios_base@std@@UAE@XZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CompareText(sbyte* first, sbyte* second);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseLocks();

    [DllImport("aquariusnative.dll", EntryPoint = "?remove@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV12@ABV12@II@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* AllocateBlock(uint count, uint size);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int FormatLocaleText(char* destination, sbyte* source, uint length, LocaleInfo* locale, StringBuffer* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FillMemory(void* memory, int value);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetCurrentThreadId();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetSize(void* memory);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CompareMemory(void* first, void* second);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CompareBuffers(void* first, void* second, int length, void* context);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitializeThread(void* context, ThreadInfo* thread);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* HeapAlloc(uint uSizeToAllocate);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseResources();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CopyMemoryBlock(void* destination, void* source);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeMemory(void* memory);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetBlockSize(void* memory, uint size);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ResizeBlock(void* memory, uint size);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitializeListHeader(ListHeader2* header);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void LinkLists(ListHeader2* first, ListHeader2* second);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* ReallocateBlock(void* destination, void* source, uint size);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint ReadChunk(void* buffer, uint size, uint count, PointerBlock2* block);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint WriteChunk(void* buffer, uint size, uint count, PointerBlock2* block);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int FlushPointerBlock(PointerBlock2* block);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ResolveName(PointerBlock2** block, sbyte* name, sbyte* mode);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CollateText(sbyte* text, SortKey* key);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* MapView(void* address, int size, void* first, void* second, int flags);

    [DllImport("aquariusnative.dll", EntryPoint = "?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void WriteErrorLine(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CompareLimited(sbyte* first, sbyte* second, uint length);

    [DllImport("aquariusnative.dll", EntryPoint = "?clear@?$vector@HV?$allocator@H@std@@@std@@QAEXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern long ParseInteger(sbyte* pAdd, sbyte** void1, int param);

    [DllImport("aquariusnative.dll", EntryPoint = "?swprintf@std@@YAHPBSPA_W1@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double ParseDouble(sbyte* pAdd, sbyte** void1);

    [DllImport("aquariusnative.dll", EntryPoint = "?c_str@?$basic_string@_WU?$char_traits@_W@std@@V?$allocator@_W@2@@std@@QBEPB_WXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int* GetErrnoPointer();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CompareLocaleText(sbyte* first, uint firstLength, sbyte* second, uint secondLength);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CheckPointerBlock(PointerBlock2* block);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CollateByLocale(int value, SortKey* key);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* AllocateCleared(uint size);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeArray(void* memory);

    [DllImport("aquariusnative.dll", EntryPoint = "?compare@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEHIIPBD@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CompareAnsi(sbyte* p0, uint p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetModuleStatus(ModuleInfo* module);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ClearState();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* GetThreadStorage();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ResetRuntime();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ExitProcessWithCode(uint exitCode);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AbortProgram();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void BeginUnwind();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetExceptionCode(uint code);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CallInitializers();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void RunTerminators();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void StartupHook();

    /// <summary>
    /// Returns the pointer passed as second parameter.
    /// </summary>
    /// <param name="num_for_consts">Ignored size value.</param>
    /// <param name="def">The pointer to be returned.</param>
    /// <returns>The given pointer.</returns>
    internal static void* PassThroughPointer(uint num_for_consts, void* def)
    {
        // The size argument is never read; the pointer comes back unchanged.
        return def;
    }

    /// <summary>
    /// Gets the maximum integer.
    /// </summary>
    /// <returns>The maximum integer.</returns>
    internal static int GetIntMaxValue()
    {
        return int.MaxValue;
    }

    /// <summary>
    /// Frees the memory pointed to by the given pointer.
    /// </summary>
    /// <param name="pStructPointer">The pointer whose memory is freed.</param>
    internal static void ReleaseHandle(PointerPair* pStructPointer)
    {
        FreeMemory((void*)pStructPointer);
    }

    /// <summary>
    /// Copies the source struct into the destination struct.
    /// </summary>
    /// <param name="pStructPointer">The destination pointer.</param>
    /// <param name="pAlreadyProcessedRange">The source pointer.</param>
    /// <returns>The destination pointer.</returns>
    [SpecialName]
    internal static PointerPair* CopyFrom(PointerPair* pStructPointer, PointerPair* pAlreadyProcessedRange)
    {
        CopyMemoryBlock((void*)pStructPointer, (void*)pAlreadyProcessedRange);
        // The destination is returned so that calls can be chained, as with an assignment.
        return pStructPointer;
    }

    /// <summary>
    /// Compares two byte buffers as unsigned bytes.
    /// </summary>
    /// <param name="s1">First buffer pointer.</param>
    /// <param name="s2">Second buffer pointer.</param>
    /// <param name="dstNum">Number of bytes to compare.</param>
    /// <returns>Returns -1 if the first buffer is lower, 1 if it is higher, 0 if both are equal.</returns>
    internal static int CompareBytesN(sbyte* s1, sbyte* s2, uint dstNum)
    {
        // A zero length returns "equal" without reading either buffer. This means null pointers
        // are acceptable only when the length is 0.
        if (dstNum == 0)
            return 0;
        byte* left = (byte*)s1;
        byte* right = (byte*)s2;
        uint n = dstNum;
        // Bytes are compared as unsigned values, so 0x80 sorts above 0x7F. A zero byte does not
        // stop the comparison, so text with embedded zeros is compared through its full length.
        while (*left == *right)
        {
            // The length is checked before advancing, so the last byte compared is at offset
            // dstNum - 1. For example, "abc" against "abd" with length 3 stops at offset 2 and
            // returns -1, while with length 2 it returns 0.
            if (n == 1)
                return 0;
            n--;
            left++;
            right++;
        }
        // Only the sign carries meaning: 1 or -1 from the first differing byte, never a byte
        // difference.
        return *left > *right ? 1 : -1;
    }

    /// <summary>
    /// Returns the length of the ASCII-Z string.
    /// </summary>
    /// <param name="str">The data to be measured.</param>
    /// <returns>The length of the ASCII-Z string.</returns>
    internal static uint GetStringLength(sbyte* str)
    {
        sbyte* ptr = str;
        if (*str != 0)
        {
            do
            {
                ptr++;
            }
            while (*ptr != 0);
        }

        // The result counts the bytes before the terminator, so "abc" gives 3 and an empty string
        // gives 0. The string must be zero-terminated.
        return (uint)(ptr - str);
    }

    /// <summary>
    /// Copies bytes from the source into the destination.
    /// </summary>
    /// <param name="_D">Destination pointer.</param>
    /// <param name="C">Source pointer.</param>
    /// <param name="dstNum">Number of bytes to be copied.</param>
    internal static sbyte* CopyBytes(sbyte* _D, sbyte* C, uint dstNum)
    {
        return (sbyte*)ReallocateBlock((void*)_D, (void*)C, dstNum);
    }

    /// <summary>
    /// Copies an sbyte.
    /// </summary>
    /// <param name="pDestination">The pDestination to be filled.</param>
    /// <param name="pSource">Pointer to the source struct.</param>
    internal static void CopyByte(sbyte* pDestination, sbyte* pSource)
    {
        *pDestination = *pSource;
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="pStructPointer">A pointer to the struct.</param>
    internal static void ResetNode(ByteSink2* pStructPointer)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="pDestinationPointer">The destination pointer.</param>
    /// <param name="pSourcePointer">The source pointer.</param>
    internal static void LinkNode(ByteSink2* pDestinationPointer, ByteSink2* pSourcePointer)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="pDestinationPointer">The destination pointer.</param>
    /// <param name="pSourcePointer">The source pointer.</param>
    internal static void InitSlot(NullSource* pDestinationPointer, void* pSourcePointer)
    {
    }

    /// <summary>
    /// Sets the counter to zero.
    /// </summary>
    /// <param name="pDestinationPointer">The counter to be reset.</param>
    /// <param name="pSourcePointer">Ignored source counter.</param>
    /// <returns>The reset counter.</returns>
    [SpecialName]
    internal static Counter2* ResetCounter(Counter2* pDestinationPointer, Counter2* pSourcePointer)
    {
        *(int*)pDestinationPointer = 0;
        // The source counter is never read; the destination always ends at 0.
        return pDestinationPointer;
    }

    /// <summary>
    /// Copies the source counter into the destination if the source is not null.
    /// </summary>
    /// <param name="pDestinationPointer">The destination pointer.</param>
    /// <param name="pSourcePointer">The source pointer.</param>
    internal static void CopyCounter(CounterSlot* pDestinationPointer, Counter2* pSourcePointer)
    {
        // A null source leaves the destination unchanged instead of zeroing it.
        if (pSourcePointer != null)
        {
            *(int*)pDestinationPointer = *(int*)pSourcePointer;
        }
    }

    /// <summary>
    /// Returns u.
    /// </summary>
    /// <param name="u">Value to be returned.</param>
    /// <returns>Input parameter where the value is returned.</returns>
    internal static uint ToUnsigned(uint u)
    {
        return u;
    }

    /// <summary>
    /// Allocates a pointer of type void of u size.
    /// </summary>
    /// <param name="uSizeToAllocate">Numbers of bytes.</param>
    /// <returns>Returns a pointer of u size in bytes allocated.</returns>
    internal static void* AllocateBuffer(uint uSizeToAllocate)
    {
        return HeapAlloc(uSizeToAllocate);
    }

    /// <summary>
    /// Returns u.
    /// </summary>
    /// <param name="u">Value to be returned.</param>
    /// <returns>Input parameter where the value is returned.</returns>
    internal static uint PassThroughUInt(uint u)
    {
        return u;
    }

    /// <summary>
    /// Returns dwUnknown.
    /// </summary>
    /// <param name="dwUnknown">Pointer to value to be returned.</param>
    /// <returns>Input parameter where the value is returned.</returns>
    internal static NativeToken* GetValueRef(NativeToken* dwUnknown)
    {
        return dwUnknown;
    }

    /// <summary>
    /// Returns the first pointer unchanged.
    /// </summary>
    /// <param name="first">The pointer to be returned.</param>
    /// <param name="last">Ignored pointer.</param>
    /// <returns>The first pointer.</returns>
    [SpecialName]
    internal static NativeToken* AssignValue(NativeToken* first, NativeToken* last)
    {
        return first;
    }

    /// <summary>
    /// Marks the holder as empty.
    /// </summary>
    /// <param name="pHandle">The holder to be reset.</param>
    /// <returns>The reset holder.</returns>
    internal static NativeHandle* ResetOptional(NativeHandle* pHandle)
    {
        *(int*)pHandle = 0;
        return pHandle;
    }

    /// <summary>
    /// Stores a new string buffer built from the given text in the holder.
    /// </summary>
    /// <param name="pHandle">The holder to be filled.</param>
    /// <param name="text">The text to be stored.</param>
    /// <returns>The filled holder.</returns>
    internal static NativeHandle* SetOptionalValue(NativeHandle* pHandle, sbyte* text)
    {
        *(int*)pHandle = 5;
        // The tag is set to 5 before allocating. HasValue treats 5 as "holds a string" and
        // ResetOptional uses 0 for empty. The string buffer is a 24-byte block.
        CharBuffer2* buffer = (CharBuffer2*)HeapAlloc(24u);
        bool constructed = false;
        CharBuffer2* value;
        try
        {
            // When the allocation returns null, no construction is attempted, and null is stored
            // together with tag 5. HasValue still reports true in that case, so callers of
            // GetValue must allow for a null buffer.
            value = buffer != null ? d(buffer, text) : null;
            constructed = true;
        }
        finally
        {
            // This flag is set only after d returns normally. If construction throws, the finally
            // block hands the 24-byte block back before the exception propagates. On success the
            // block stays owned by the holder.
            if (!constructed)
            {
                ResizeBlock((void*)buffer, 24u);
            }
        }
        *(int*)((nint)pHandle + 8) = (int)value;
        // The buffer address is stored as a 32-bit int at offset 8. GetValue reads it back from
        // the same place, so both sides rely on 4-byte pointers.
        return pHandle;
    }

    /// <summary>
    /// Destroys the list and frees its memory when requested.
    /// </summary>
    /// <param name="pList">The list to be destroyed.</param>
    /// <param name="flags">Bit 0 set frees the memory.</param>
    /// <returns>The list pointer.</returns>
    internal static void* DisposeBlock(EntryList2* pList, uint flags)
    {
        // The contents are destroyed before the block itself is released, because releasing first
        // would leave c working on returned memory.
        c(pList);
        // Only bit 0 is tested. With it clear, the 12-byte list is emptied but its storage stays
        // with the caller, which suits lists embedded in other objects.
        if ((flags & 1u) != 0u)
        {
            ResizeBlock((void*)pList, 12u);
        }
        return (void*)pList;
    }

    /// <summary>
    /// Assigns the source holder to the destination holder.
    /// </summary>
    /// <param name="pDestination">The destination holder.</param>
    /// <param name="pSource">The source holder.</param>
    /// <returns>The destination holder.</returns>
    internal static NativeHandle* CopyOptional(NativeHandle* pDestination, NativeHandle* pSource)
    {
        // The self-assignment check matters: without it, e would release the source's contents
        // before b copies them.
        if ((nint)pDestination != (nint)pSource)
        {
            // The destination's current contents are released first so that b can overwrite them
            // without leaking the old buffer.
            e(pDestination);
            b(pDestination, pSource);
        }
        return pDestination;
    }

    /// <summary>
    /// Destroys the holder and frees its memory when requested.
    /// </summary>
    /// <param name="pHandle">The holder to be destroyed.</param>
    /// <param name="flags">Bit 0 set frees the memory.</param>
    /// <returns>The holder pointer.</returns>
    internal static void* DisposeOptional(NativeHandle* pHandle, uint flags)
    {
        // The holder's value is released in every case. Bit 0 additionally returns the 16-byte
        // holder block itself.
        e(pHandle);
        if ((flags & 1u) != 0u)
        {
            ResizeBlock((void*)pHandle, 16u);
        }
        return (void*)pHandle;
    }

    /// <summary>
    /// Returns whether the holder contains a string.
    /// </summary>
    /// <param name="pHandle">The holder.</param>
    /// <returns>True if the holder contains a string.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasValue(NativeHandle* pHandle)
    {
        // Only tag 5 counts as holding a value; 0 and any other tag read as empty.
        return *(int*)pHandle == 5;
    }

    /// <summary>
    /// Returns the string buffer stored in the holder.
    /// </summary>
    /// <param name="pHandle">The holder.</param>
    /// <returns>The stored string buffer.</returns>
    internal static CharBuffer2* GetValue(NativeHandle* pHandle)
    {
        // The value is meaningful only when HasValue is true; on an empty holder this returns
        // whatever offset 8 holds.
        return (CharBuffer2*)*(int*)((nint)pHandle + 8);
    }

    /// <summary>
    /// Assigns the source holder to the destination holder.
    /// </summary>
    /// <param name="pDestination">The destination holder.</param>
    /// <param name="pSource">The source holder.</param>
    /// <returns>The destination holder.</returns>
    internal static ValueHolder* CopyPair(ValueHolder* pDestination, ValueHolder* pSource)
    {
        // This follows the same rule as CopyOptional. For the same address nothing is released or
        // copied, and otherwise the destination is released before the source is copied in.
        if ((nint)pDestination != (nint)pSource)
        {
            e((NativeHandle*)pDestination);
            b((NativeHandle*)pDestination, (NativeHandle*)pSource);
        }
        return pDestination;
    }

    /// <summary>
    /// Sets the coordinates and the anatomy name to zero.
    /// </summary>
    /// <param name="pEntry">The entry to be initialized.</param>
    /// <returns>The initialized entry.</returns>
    internal static Item16* InitDefaultFloatPairA(Item16* pEntry)
    {
        *(float*)((nint)pEntry + 8) = 0f;
        *(float*)((nint)pEntry + 4) = 0f;
        *(float*)pEntry = 0f;
        *(int*)((nint)pEntry + 12) = 0;
        return pEntry;
    }

    /// <summary>
    /// Copies the source entry into the destination entry.
    /// </summary>
    /// <param name="pDestination">The destination entry.</param>
    /// <param name="pSource">The source entry.</param>
    /// <returns>The destination entry.</returns>
    [SpecialName]
    internal static Item16* CopyEntry(Item16* pDestination, Item16* pSource)
    {
        CopyEntryValue(pDestination, pSource);
        return pDestination;
    }

    /// <summary>
    /// Sets the coordinates and the anatomy name of the entry.
    /// </summary>
    /// <param name="pEntry">The entry to be set.</param>
    /// <param name="x">The x coordinate.</param>
    /// <param name="y">The y coordinate.</param>
    /// <param name="z">The z coordinate.</param>
    /// <param name="name">The anatomy name.</param>
    /// <returns>The set entry.</returns>
    internal static Item16* SetBone(Item16* pEntry, float x, float y, float z, Anatomy.AnatomyName name)
    {
        *(float*)pEntry = x;
        *(float*)((nint)pEntry + 4) = y;
        *(float*)((nint)pEntry + 8) = z;
        *(int*)((nint)pEntry + 12) = (int)name;
        // The entry is 16 bytes: x, y and z floats at offsets 0, 4 and 8, and the anatomy name as
        // an int at 12. This matches the 16-byte stride used by GetItemAt and GetCount.
        return pEntry;
    }

    /// <summary>
    /// Copies the fields of the source entry into the destination entry.
    /// </summary>
    /// <param name="pDestination">The destination entry.</param>
    /// <param name="pSource">The source entry.</param>
    /// <returns>The destination entry.</returns>
    internal static Item16* CopyEntryValue(Item16* pDestination, Item16* pSource)
    {
        // Copying an entry onto itself returns at once and leaves it unchanged.
        if ((nint)pDestination == (nint)pSource)
        {
            return pDestination;
        }
        *(float*)pDestination = *(float*)pSource;
        *(float*)((nint)pDestination + 4) = *(float*)((nint)pSource + 4);
        *(float*)((nint)pDestination + 8) = *(float*)((nint)pSource + 8);
        *(int*)((nint)pDestination + 12) = *(int*)((nint)pSource + 12);
        return pDestination;
    }

    /// <summary>
    /// Writes the marker, the version, the count and every element of the vector to the stream.
    /// </summary>
    /// <param name="pVector">The vector to be written.</param>
    /// <param name="pStream">The destination stream.</param>
    /// <returns>False if an element could not be written.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool VisitAll(Buffer122* pVector, ByteBuffer* pStream)
    {
        // The stream is framed by the same marker before and after the list, followed by a float 1
        // and the element count. A reader can compare the closing marker with the opening one to
        // detect a truncated or misaligned list. The results of these header writes are not
        // checked; only the element writes can make the method return false.
        a(159843122, pStream);
        a(1f, pStream);
        // The count is the byte span between the begin word at offset 0 and the end word at offset
        // 4, divided by the 12-byte element size. For example, begin 0x1000 and end 0x1024 give 36
        // / 12 = 3 elements. Both words are read as 32-bit ints, so this layout matches only a
        // 32-bit process.
        a((*(int*)((nint)pVector + 4) - *(int*)pVector) / 12, pStream);

        uint index = 0u;
        int begin = *(int*)pVector;
        int offset = 0;
        // The bound is recomputed from the current begin and end on every pass rather than taken
        // from the count already written. Each element is written at begin + offset, with offset
        // advancing by 12 per element.
        while (index < (uint)((*(int*)((nint)pVector + 4) - begin) / 12))
        {
            // On the first failed element write the method returns at once, so the closing marker
            // is not written. The stream then holds a header and a partial list.
            if (!a(offset + begin, pStream))
                return false;
            index++;
            offset += 12;
            // Begin is re-read after every element write, so each element address is computed from
            // the vector's current begin word.
            begin = *(int*)pVector;
        }
        // A list that is written completely always ends with this second marker. An empty vector
        // produces marker, version, a count of 0 and marker.
        a(159843122, pStream);
        return true;
    }

    /// <summary>
    /// Returns the element at the given index.
    /// </summary>
    /// <param name="pVal">The vector.</param>
    /// <param name="uValue">The element index.</param>
    /// <returns>The element pointer.</returns>
    internal static Item16* GetItemAt(Buffer16* pVal, uint uValue)
    {
        // No bounds check is made: index 3 yields begin + 48 whatever the size. The caller must
        // keep the index below GetCount.
        return (Item16*)((int)uValue * 16 + *(int*)pVal);
    }

    /// <summary>
    /// Returns the number of elements of the vector.
    /// </summary>
    /// <param name="pVal">The vector.</param>
    /// <returns>The number of elements.</returns>
    internal static uint GetCount(Buffer16* pVal)
    {
        // The size is (end - begin) >> 4, so for example 64 bytes give 4 elements. An empty vector
        // has end equal to begin and a size of 0.
        return (uint)(*(int*)((nint)pVal + 4) - *(int*)pVal >> 4);
    }

    /// <summary>
    /// Sets the end of the vector to its beginning.
    /// </summary>
    /// <param name="pVal">The vector.</param>
    internal static void ClearItems(Buffer16* pVal)
    {
        *(int*)((nint)pVal + 4) = *(int*)pVal;
    }

    /// <summary>
    /// Reallocates the vector when the requested number of elements exceeds its capacity.
    /// </summary>
    /// <param name="pVal">The vector.</param>
    /// <param name="uRegionSize">The number of elements to be allocated.</param>
    internal static void ReserveItems(Buffer16* pVal, uint uRegionSize)
    {
        // Capacity is the span from begin (offset 0) to the capacity end (offset 8), counted in
        // 16-byte elements. For example, 0x40 bytes give 4 elements. A request at or below the
        // current capacity changes nothing.
        if (uRegionSize > (uint)(*(int*)((nint)pVal + 8) - *(int*)pVal >> 4))
        {
            // 268435455 × 16 = 4,294,967,280, the largest multiple of 16 that fits in a uint.
            // Larger counts would overflow the byte size, so they go to d8 first.
            if (uRegionSize > 268435455u)
                d8();
            a(pVal, uRegionSize);
        }
    }

    /// <summary>
    /// Appends the value to the vector.
    /// </summary>
    /// <param name="pVector">The vector.</param>
    /// <param name="pValue">The value to be appended.</param>
    internal static void AddItem(Buffer16* pVector, Item16* pValue)
    {
        AppendItem(pVector, pValue);
    }

    /// <summary>
    /// Appends the value to the vector, growing it when it is full.
    /// </summary>
    /// <param name="pVector">The vector.</param>
    /// <param name="pValue">The value to be appended.</param>
    internal static void AppendItem(Buffer16* pVector, Item16* pValue)
    {
        uint dwEDI = (uint)(*(int*)((nint)pVector + 4));
        int Unknown;
        // The vector is full when the end word at offset 4 equals the capacity word at offset 8.
        // In that case the append is handed to bhs, together with the old end.
        if (*(int*)((nint)pVector + 8) == (int)dwEDI)
        {
            Unknown = 0;
        }
        else
        {
            Unknown = 1;
        }
        if (Unknown > 0)
        {
            // The value is built in the slot at the old end before end advances by 16. This
            // ordering means GetCount never includes a slot that has not been written.
            a(dwEDI, pValue);
            *(int*)((nint)pVector + 4) += 16;
        }
        else
        {
            bhs(pVector, dwEDI, pValue);
        }
    }

    /// <summary>
    /// Appends the value to the vector without checking its capacity.
    /// </summary>
    /// <param name="pVector">The vector.</param>
    /// <param name="pValue">The value to be appended.</param>
    internal static void PushItem(Buffer16* pVector, Item16* pValue)
    {
        // The capacity is not checked here, so the caller must have ensured room for one more
        // element beforehand, for example through ReserveItems. Otherwise the value is written
        // past the capacity end.
        a((uint)*(int*)((nint)pVector + 4), pValue);
        *(int*)((nint)pVector + 4) += 16;
    }

    /// <summary>
    /// Returns whether the two keys differ.
    /// </summary>
    /// <param name="pStr1">The first key.</param>
    /// <param name="pStr2">The second key.</param>
    /// <returns>True if the keys differ.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool KeysEqual(ArgBlock* pStr1, ArgBlock* pStr2)
    {
        // The result is true when the first 32-bit words differ and false when they match.
        return *(int*)pStr1 != *(int*)pStr2;
    }

    /// <summary>
    /// Resets the key.
    /// </summary>
    /// <param name="a5Destination">The key to be reset.</param>
    /// <returns>The key.</returns>
    internal static ArgBlock* ResetKey(ArgBlock* a5Destination)
    {
        c((GuardBase*)a5Destination);
        return a5Destination;
    }

    /// <summary>
    /// Returns the value pointed to by the reference plus 16.
    /// </summary>
    /// <param name="value">The reference.</param>
    /// <returns>The value pointed to by the reference plus 16.</returns>
    internal static FrameTail* GetPayload(FrameRef* value)
    {
        // The reference holds a 32-bit address, and the result points 16 bytes past it.
        return (FrameTail*)(*(int*)value + 16);
    }

    /// <summary>
    /// Copies the input argument into the return argument.
    /// </summary>
    /// <param name="value">The context to be copied.</param>
    /// <param name="pRetNodePointer">The return argument.</param>
    /// <returns>The return argument.</returns>
    internal static FrameRef* CopyReference(FrameContext* value, FrameRef* pRetNodePointer)
    {
        *(int*)pRetNodePointer = *(int*)value;
        return pRetNodePointer;
    }

    /// <summary>
    /// Destroys the list.
    /// </summary>
    /// <param name="pList">The list to be destroyed.</param>
    internal static void ReleaseBlock(EntryList2* pList)
    {
        c(pList);
    }

    /// <summary>
    /// Clears the slot and stores the handle value in it.
    /// </summary>
    /// <param name="pSlot">The slot to be reset.</param>
    /// <returns>The slot.</returns>
    internal static Matrix4* ResetSlot(Matrix4* pSlot)
    {
        *(int*)pSlot = 0;
        *(int*)((nint)pSlot + 4) = 0;
        *(int*)pSlot = d((Handle*)pSlot);
        return pSlot;
    }
}
