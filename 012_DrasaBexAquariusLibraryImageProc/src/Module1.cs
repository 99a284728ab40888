internal partial class Module1
{
    /// <summary>
    /// Start of the per-domain exit table, stored encoded by _initatexit_app_domain and decoded
    /// before every use. FixedAddressValueType keeps the field at one address, so pointers to it
    /// stay valid.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Capacity of the per-domain exit table in entries, not bytes. It starts at 32 and
    /// _atexit_helper raises it when the table is full.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Encoded pointer just past the last entry of the per-domain exit table. It equals the begin
    /// pointer when empty and moves one slot per successful registration.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value of the lock object, or null. GetLockHandle converts it back, and
    /// SetLockObject clears it before handing a new object to ip().
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* lockHandle;

    /// <summary>
    /// Outstanding lock references. AddLockReference resets it to 0 on creating a lock object, and
    /// RemoveLockReference calls ir() when it returns to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int lockRefCount;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress vtablesProgress;

    /// <summary>
    /// 0 until the first DomainUnload swaps in 1, which lets only that call run the teardown;
    /// ResetUnloadStarted sets it back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int unloadStarted;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress nativeProgress;

    /// <summary>
    /// DomainUnload does nothing while this is 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int appDomainInitialized;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress perProcessProgress;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool isDefaultDomain;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress perAppDomainProgress;

    /// <summary>
    /// Reverses EncodePointer. The exit-table bounds are always stored encoded, so each is decoded
    /// here before being read or written through.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public static unsafe extern void* DecodePointer(void* _Ptr);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public static unsafe extern void* EncodePointer(void* _Ptr);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteSized(void* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// The @ prefix lets the keyword new be used as the member name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    /// <summary>
    /// Follows IPP's resize argument order: source pointer, size, step and ROI; destination
    /// pointer, step and ROI; x and y factors; x and y shifts; interpolation; and a work buffer
    /// sized by ippiResizeGetBufSize.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiResizeSqrPixel_8u_C4R(byte* p0, IppiSize p1, int p2, IppiRect p3, byte* p4, int p5, IppiRect p6, double p7, double p8, double p9, double p10, int p11, byte* p12);

    [System.Runtime.InteropServices.DllImport("Kernel32", EntryPoint = "GetObjectW", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetObjectW(void* p0, int p1, void* p2);

    /// <summary>
    /// The three-channel fill takes a pointer to three channel values, while the single-channel
    /// fills take the value itself.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiSet_8u_C3R(byte* p0, byte* p1, int p2, IppiSize p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiSet_8u_C4R(byte* p0, byte* p1, int p2, IppiSize p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiSet_8u_C1R(byte p0, byte* p1, int p2, IppiSize p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiSet_16u_C1R(ushort p0, ushort* p1, int p2, IppiSize p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void JpegDecoderDestroy(CJPEGDecoder* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CJPEGDecoder* JpegDecoderCreate(CJPEGDecoder* p0);

    /// <summary>
    /// Lets IPP choose its code path for the current processor; initIPP makes sure it is called
    /// only once while dm stays set.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ippcore.dll")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern IppStatus ippStaticInit();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DecompressData(void* p0, byte* p1, uint* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ReadDataSize(void* p0, uint* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetInputImage(void* p0, byte* p1, uint p2);

    [System.Runtime.InteropServices.DllImport("Kernel32", EntryPoint = "OutputDebugStringW", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void OutputDebugStringW(char* p0);

    /// <summary>
    /// Memory from this call must be released with _aligned_free, not free; BufferAllocate requests
    /// 16-byte alignment here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _aligned_malloc(uint p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _aligned_free(void* p0);

    [System.Runtime.InteropServices.DllImport("libcef", EntryPoint = "Create_Object", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int Create_Object(void** p0);

    [System.Runtime.InteropServices.DllImport("libcef", EntryPoint = "Release_Object", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int Release_Object(void** p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR IPPSaveImageJPEG2000(IPPImageBuf* p0, _PARAMS_JPEG2K p1, CBaseStreamOutput* p2);

    /// <summary>
    /// Runs C runtime exit processing without ending the process. UninitializeDefaultDomain calls
    /// it only when ea is set.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR Jpeg2KDecoderInit(CJPEG2KDecoder* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR Jpeg2KDecoderClose(CJPEG2KDecoder* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ImageBufDestroy(IPPImageBuf* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IPPImageBuf* ImageBufCreate(IPPImageBuf* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Jpeg2KDecoderDestroy(CJPEG2KDecoder* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CJPEG2KDecoder* Jpeg2KDecoderCreate(CJPEG2KDecoder* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeMemory(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateMemory(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void terminate();

    /// <summary>
    /// Sets up the C runtime's stack-buffer security cookie value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* malloc(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR JpegEncoderInit(CJPEGEncoder* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR JpegEncoderClose(CJPEGEncoder* p0);

    /// <summary>
    /// The two overloads differ only by the trailing int argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR JpegEncoderSetParams(CJPEGEncoder* p0, _JPEG_MODE p1, _JPEG_COLOR p2, _JPEG_SAMPLING p3, int p4, int p5, int p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR JpegEncoderSetParams(CJPEGEncoder* p0, _JPEG_MODE p1, _JPEG_COLOR p2, _JPEG_SAMPLING p3, int p4, int p5, int p6, int p7);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR JpegEncoderSetDestination(CJPEGEncoder* p0, CBaseStreamOutput* p1);

    /// <summary>
    /// The overloads take 8-bit or 16-bit signed source samples; their other arguments are the
    /// same.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR JpegEncoderSetSource(CJPEGEncoder* p0, byte* p1, int p2, IppiSize p3, int p4, _JPEG_COLOR p5, _JPEG_SAMPLING p6, int p7);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR JpegEncoderSetSource(CJPEGEncoder* p0, short* p1, int p2, IppiSize p3, int p4, _JPEG_COLOR p5, _JPEG_SAMPLING p6, int p7);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR JpegDecoderReadData(CJPEGDecoder* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR JpegDecoderReadHeader(CJPEGDecoder* p0, int* p1, int* p2, int* p3, _JPEG_COLOR* p4, _JPEG_SAMPLING* p5, int* p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR JpegDecoderSetSource(CJPEGDecoder* p0, CBaseStreamInput* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR JpegDecoderSetDestination(CJPEGDecoder* p0, short* p1, int p2, IppiSize p3, int p4, _JPEG_COLOR p5, _JPEG_SAMPLING p6, int p7);

    /// <summary>
    /// Only the 8-bit destination overload takes a DCT scale argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_ERROR JpegDecoderSetDestination(CJPEGDecoder* p0, byte* p1, int p2, IppiSize p3, int p4, _JPEG_COLOR p5, _JPEG_SAMPLING p6, int p7, _JPEG_DCT_SCALE p8);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _JPEG_MODE JpegDecoderGetMode(CJPEGDecoder* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void JpegDecoderGetTables(CJPEGDecoder* p0, byte** p1, int* p2);

    [System.Runtime.InteropServices.DllImport("Kernel32", EntryPoint = "Sleep", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Sleep(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void JpegEncoderDestroy(CJPEGEncoder* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CJPEGEncoder* JpegEncoderCreate(CJPEGEncoder* p0);

    /// <summary>
    /// In IPP's scaled form each product is divided by 2 to the power p6 and saturated. For
    /// example, 200 times 2 with scale 1 gives 200.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiMulC_8u_C4RSfs(byte* p0, int p1, byte* p2, byte* p3, int p4, IppiSize p5, int p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AlphaBlend(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, int p8, int p9, _BLENDFUNCTION p10);

    /// <summary>
    /// Multiplies each color channel by its pixel's alpha over 255. For example, color 200 with
    /// alpha 128 gives about 100.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiAlphaPremul_8u_AC4R(byte* p0, int p1, byte* p2, int p3, IppiSize p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StretchBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, int p8, int p9, uint p10);

    /// <summary>
    /// Under HALFTONE stretch mode, Win32 expects the brush origin to be reset after
    /// SetStretchBltMode.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetBrushOrgEx(HDC__* p0, int p1, int p2, tagPOINT* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetStretchBltMode(HDC__* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetStretchBltMode(HDC__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SelectClipRgn(HDC__* p0, HRGN__* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetClipRgn(HDC__* p0, HRGN__* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HRGN__* CreateRectRgn(int p0, int p1, int p2, int p3);

    /// <summary>
    /// The pixel memory address of the new DIB section is written through p3.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HBITMAP__* CreateDIBSection(HDC__* p0, tagBITMAPINFO* p1, uint p2, void** p3, void* p4, uint p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HDC__* CreateCompatibleDC(HDC__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DeleteDC(HDC__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SelectObject(HDC__* p0, void* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DeleteObject(void* p0);

    /// <summary>
    /// Releases only memory that came from ippsMalloc_8u.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ippsFree(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte* ippsMalloc_8u(int p0);

    /// <summary>
    /// Rounds halves away from zero: 2.5 becomes 3 and -2.5 becomes -3.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double round(double p0);

    /// <summary>
    /// Reorders channels in place by an index array. For example, order {2, 1, 0} swaps the first
    /// and third channels.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiSwapChannels_8u_C3IR(byte* p0, int p1, IppiSize p2, int* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiAlphaComp_8u_AC4R(byte* p0, int p1, byte* p2, int p3, byte* p4, int p5, IppiSize p6, IppiAlphaType p7);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiMirror_8u_C3IR(byte* p0, int p1, IppiSize p2, IppiAxis p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiSwapChannels_8u_C4C3R(byte* p0, int p1, byte* p2, int p3, IppiSize p4, int* p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiMirror_8u_C1IR(byte* p0, int p1, IppiSize p2, IppiAxis p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiCopy_8u_C1R(byte* p0, int p1, byte* p2, int p3, IppiSize p4);

    /// <summary>
    /// Reverses the byte order of each 16-bit value in place. For example, 0x1234 becomes 0x3412.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ipps.dll")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippsSwapBytes_16u_I(ushort* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiSwapChannels_8u_AC4R(byte* p0, int p1, byte* p2, int p3, IppiSize p4, int* p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiSwapChannels_8u_C4IR(byte* p0, int p1, IppiSize p2, int* p3);

    /// <summary>
    /// IPP computes gray as 0.299 R + 0.587 G + 0.114 B.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiRGBToGray_8u_AC4C1R(byte* p0, int p1, byte* p2, int p3, IppiSize p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiRGBToGray_8u_C3C1R(byte* p0, int p1, byte* p2, int p3, IppiSize p4);

    /// <summary>
    /// Each source value is an index into palette p5. The bit depth p6 sets the palette size, so 8
    /// bits gives 256 entries.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiLUTPalette_8u32u_C1R(byte* p0, int p1, uint* p2, int p3, IppiSize p4, uint* p5, int p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiConvert_16u32f_C1R(ushort* p0, int p1, float* p2, int p3, IppiSize p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiSwapChannels_8u_C3C4R(byte* p0, int p1, byte* p2, int p3, IppiSize p4, int* p5, byte p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiLUTPaletteSwap_8u_C3A0C4R(byte* p0, int p1, int p2, byte* p3, int p4, IppiSize p5, byte** p6, int p7);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiLUTPalette_16u32u_C1R(ushort* p0, int p1, uint* p2, int p3, IppiSize p4, uint* p5, int p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiLUTPalette_16u_C1R(ushort* p0, int p1, ushort* p2, int p3, IppiSize p4, ushort* p5, int p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiLUTPalette_16u8u_C1R(ushort* p0, int p1, byte* p2, int p3, IppiSize p4, byte* p5, int p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiLUTPalette_8u_C1R(byte* p0, int p1, byte* p2, int p3, IppiSize p4, byte* p5, int p6);

    /// <summary>
    /// Fills p1 doubles with p2 + p3 * n. For example, length 4, offset 1 and slope 0.5 give 1,
    /// 1.5, 2 and 2.5.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ipps.dll")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippsVectorRamp_64f(double* p0, int p1, float p2, float p3);

    /// <summary>
    /// Adds p0 to each of the p2 doubles at p1, changing them in place.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ipps.dll")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippsAddC_64f_I(double p0, double* p1, int p2);

    /// <summary>
    /// Multiplies each of the p2 doubles at p1 by p0 in place.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ipps.dll")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippsMulC_64f_I(double p0, double* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiMinMax_8u_C1R(byte* p0, int p1, IppiSize p2, byte* p3, byte* p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiMinMax_16s_C1R(short* p0, int p1, IppiSize p2, short* p3, short* p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiMinMax_16u_C1R(ushort* p0, int p1, IppiSize p2, ushort* p3, ushort* p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiResizeSqrPixel_8u_C3R(byte* p0, IppiSize p1, int p2, IppiRect p3, byte* p4, int p5, IppiRect p6, double p7, double p8, double p9, double p10, int p11, byte* p12);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiResizeSqrPixel_8u_C1R(byte* p0, IppiSize p1, int p2, IppiRect p3, byte* p4, int p5, IppiRect p6, double p7, double p8, double p9, double p10, int p11, byte* p12);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiResizeSqrPixel_16s_C1R(short* p0, IppiSize p1, int p2, IppiRect p3, short* p4, int p5, IppiRect p6, double p7, double p8, double p9, double p10, int p11, byte* p12);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiResizeSqrPixel_16u_C1R(ushort* p0, IppiSize p1, int p2, IppiRect p3, ushort* p4, int p5, IppiRect p6, double p7, double p8, double p9, double p10, int p11, byte* p12);

    /// <summary>
    /// Writes the byte size of the work buffer needed by the ResizeSqrPixel calls through p4, based
    /// on both ROIs, the channel count and the interpolation mode.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippiResizeGetBufSize(IppiRect p0, IppiRect p1, int p2, int p3, int* p4);

    /// <summary>
    /// Copies p2 bytes from p0 to p1, source first; BufferInputRead uses it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IppStatus ippsCopy_8u(byte* p0, byte* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void JpegDecoderSetOption(CJPEGDecoder* p0, int p1);

    /// <summary>
    /// Index 0, 1 and 2 give the C runtime's stdin, stdout and stderr streams.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _iobuf* __acrt_iob_func(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CloseHandle(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    /// <summary>
    /// On failure this returns INVALID_HANDLE_VALUE rather than null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    /// <summary>
    /// A null p0 makes realloc act like malloc.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* realloc(void* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// These _Init_thread helpers support thread-safe initialization of local statics: lock and
    /// unlock guard the check, wait blocks while another thread initializes, and notify wakes the
    /// waiting threads.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_wait(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    /// <summary>
    /// Reads back the System.Drawing.Graphics held by a GraphicsRoot. The root's first
    /// pointer-sized slot holds the value of a GCHandle made by GraphicsRootCreate, so
    /// GraphicsRootCreate must run before this is used.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Drawing.Graphics GetGraphics(GraphicsRoot* root)
    {
        // The stored pointer is turned back into a GCHandle value. This copy refers to the same
        // runtime handle slot, so reading Target through it sees whatever GraphicsRootAssign last
        // stored.
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)root);
        return (System.Drawing.Graphics)handle.Target;
    }

    /// <summary>
    /// Works exactly like GetGraphics: it follows the same handle in the root's first slot and
    /// casts its target. Both stay in step with GraphicsRootAssign for the same reason.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Drawing.Graphics GraphicsRootValue(GraphicsRoot* root)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)root);
        return (System.Drawing.Graphics)handle.Target;
    }

    /// <summary>
    /// Stores a Graphics into an existing root and returns the same root pointer, so a call can be
    /// chained. Only the handle's target changes; the handle value in the slot stays the same.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GraphicsRoot* GraphicsRootAssign(GraphicsRoot* root, System.Drawing.Graphics value)
    {
        // Setting Target on this local GCHandle copy still changes the shared handle, because a
        // GCHandle value only refers to the runtime's handle-table entry.
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)root);
        handle.Target = value;
        return root;
    }

    /// <summary>
    /// Ends a root's life. After this call the root no longer keeps its Graphics alive, and the
    /// slot is null until GraphicsRootCreate runs on it again.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void GraphicsRootFree(GraphicsRoot* root)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)root);
        // Free releases the handle-table entry. The slot is then nulled so the old handle value is
        // not left behind in the root.
        handle.Free();
        *(void**)root = null;
    }

    /// <summary>
    /// Sets up a root by allocating a GCHandle with no target and writing its raw value into the
    /// root's first slot. GraphicsRootAssign, GraphicsRootValue and GraphicsRootFree all depend on
    /// this step having run first.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GraphicsRoot* GraphicsRootCreate(GraphicsRoot* root)
    {
        // GCHandle.Alloc with a single argument makes a Normal handle. Once GraphicsRootAssign
        // sets a target, that target is kept alive until GraphicsRootFree is called.
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(void**)root = handle.ToPointer();
        return root;
    }

    /// <summary>
    /// Region counterpart of GetGraphics. It casts the target of the GCHandle stored in the
    /// RegionRoot's first slot to System.Drawing.Region.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Drawing.Region GetRegion(RegionRoot* root)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)root);
        return (System.Drawing.Region)handle.Target;
    }

    /// <summary>
    /// Gives the same result as GetRegion, reading through the same handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Drawing.Region RegionRootValue(RegionRoot* root)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)root);
        return (System.Drawing.Region)handle.Target;
    }

    /// <summary>
    /// Replaces the Region that the root refers to and returns the root. The handle value in the
    /// slot is left as it is.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe RegionRoot* RegionRootAssign(RegionRoot* root, System.Drawing.Region value)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)root);
        handle.Target = value;
        return root;
    }

    /// <summary>
    /// Frees the root's handle and nulls the slot. After this the root must go through
    /// RegionRootCreate again before any other Region root call.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegionRootFree(RegionRoot* root)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)root);
        handle.Free();
        *(void**)root = null;
    }

    /// <summary>
    /// Allocates an empty Normal GCHandle and stores its raw value in the root's first slot, ready
    /// for RegionRootAssign.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe RegionRoot* RegionRootCreate(RegionRoot* root)
    {
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(void**)root = handle.ToPointer();
        return root;
    }

    /// <summary>
    /// Gives a Buffer a fresh 16-byte-aligned block of size bytes. The layout it uses is: size as
    /// an int at offset 8, data pointer at offset 12, and an ownership byte at offset 16. The
    /// result is true only when the new allocation succeeded.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool BufferAllocate(DrasaBex.Aquarius.Library.ImageProcessing.Buffer* buffer, int size)
    {
        // An existing block is released before the new one is made, so calling this twice does not
        // keep the first block.
        void* data = *(void**)((byte*)buffer + 12);
        if (data != null)
        {
            // The old block is passed to _aligned_free only when the ownership byte is nonzero. A
            // block the Buffer does not own is just detached.
            if (*((byte*)buffer + 16) != 0)
            {
                _aligned_free(data);
            }
            *(void**)((byte*)buffer + 12) = null;
        }
        // The 16-byte alignment is why release must go through _aligned_free and never free. This
        // method sets the ownership byte to 1, so a later BufferAllocate will pass this block to
        // _aligned_free.
        data = _aligned_malloc((uint)size, 16u);
        *(void**)((byte*)buffer + 12) = data;
        *(int*)((byte*)buffer + 8) = size;
        *((byte*)buffer + 16) = 1;
        // The size and ownership byte are written before this test. A caller should check the
        // returned bool rather than the size to learn whether data exists.
        return data != null;
    }

    /// <summary>
    /// Returns the byte count that BufferAllocate last stored at offset 8.
    /// </summary>
    internal static unsafe int BufferGetSize(DrasaBex.Aquarius.Library.ImageProcessing.Buffer* buffer)
    {
        return *(int*)((byte*)buffer + 8);
    }

    /// <summary>
    /// Returns the block pointer at offset 12. It is null before any allocation and after a failed
    /// one.
    /// </summary>
    internal static unsafe void* BufferGetData(DrasaBex.Aquarius.Library.ImageProcessing.Buffer* buffer)
    {
        return *(void**)((byte*)buffer + 12);
    }

    /// <summary>
    /// Prepares a CBufferOutput for writing. It resets the int at offset 12 to 0 and succeeds only
    /// when a target pointer has already been placed at offset 4. The name argument is not used.
    /// </summary>
    internal static unsafe _JPEG_ERROR BufferOutputOpen(CBufferOutput* output, sbyte* name)
    {
        *(int*)((byte*)output + 12) = 0;
        // A missing target pointer is reported as JPEG_ERR_FILE, the same code a file-based output
        // would give when it cannot open.
        if (*(void**)((byte*)output + 4) == null)
        {
            return _JPEG_ERROR.JPEG_ERR_FILE;
        }
        return _JPEG_ERROR.JPEG_OK;
    }

    /// <summary>
    /// Only detaches the target pointer at offset 4. The memory it pointed to is not released here,
    /// so whoever supplied it still owns it.
    /// </summary>
    internal static unsafe _JPEG_ERROR BufferOutputClose(CBufferOutput* output)
    {
        *(void**)((byte*)output + 4) = null;
        return _JPEG_ERROR.JPEG_OK;
    }

    /// <summary>
    /// Clears the source pointer at offset 4 and leaves the memory alone. The size at offset 8 and
    /// position at offset 12 keep their values.
    /// </summary>
    internal static unsafe _JPEG_ERROR BufferInputClose(CBufferInput* input)
    {
        *(void**)((byte*)input + 4) = null;
        return _JPEG_ERROR.JPEG_OK;
    }

    /// <summary>
    /// Opening a buffer input by name is not supported: the name is ignored and the result is
    /// always JPEG_NOT_IMPLEMENTED.
    /// </summary>
    internal static unsafe _JPEG_ERROR BufferInputOpen(CBufferInput* input, sbyte* name)
    {
        return _JPEG_ERROR.JPEG_NOT_IMPLEMENTED;
    }

    internal static unsafe void RegisterAtExitCleanup()
    {
        _atexit_m(&gm);
    }

    /// <summary>
    /// Moves the read position of a CBufferInput, which keeps its data pointer at offset 4, size at
    /// 8 and position at 12. Origin 0, 1 and 2 are handled; any other origin returns
    /// JPEG_NOT_IMPLEMENTED, and a position outside the data returns JPEG_ERR_BUFF.
    /// </summary>
    internal static unsafe _JPEG_ERROR BufferInputSeek(CBufferInput* input, int offset, int origin)
    {
        // The candidate position is the current position plus offset. For example, current 10 and
        // offset 25 give 35.
        int position = *(int*)((byte*)input + 12) + offset;
        // The comparison is unsigned, so a negative sum becomes a huge value and fails. For
        // example, current 10 and offset -20 give -10, which as uint is far above any size, so the
        // seek is refused with JPEG_ERR_BUFF.
        uint size = (uint)*(int*)((byte*)input + 8);
        if ((uint)position >= size)
        {
            return _JPEG_ERROR.JPEG_ERR_BUFF;
        }
        switch (origin)
        {
            // From the start, the position goes to the offset.
            case 0:
                *(int*)((byte*)input + 12) = offset;
                break;
            // From the current position, the offset is added.
            case 1:
                *(int*)((byte*)input + 12) = position;
                break;
            case 2:
                *(int*)((byte*)input + 12) = (int)size;
                break;
            default:
                return _JPEG_ERROR.JPEG_NOT_IMPLEMENTED;
        }
        return _JPEG_ERROR.JPEG_OK;
    }

    /// <summary>
    /// Copies up to len bytes from the current position into buf, advances the position by the
    /// amount copied, and reports that amount through cnt. It works with BufferInputSeek and
    /// BufferInputGetPosition through the same position field at offset 12.
    /// </summary>
    internal static unsafe _JPEG_ERROR BufferInputRead(CBufferInput* input, void* buf, uint len, uint* cnt)
    {
        uint position = (uint)*(int*)((byte*)input + 12);
        // Bytes left before the end of the data, worked out from the size at offset 8.
        uint remaining = (uint)*(int*)((byte*)input + 8) - position;
        // The copy is clipped to what remains. With size 100, position 90 and len 16, remaining is
        // 10, so only 10 bytes are copied.
        uint count = len >= remaining ? remaining : len;
        // ippsCopy_8u takes source first, then destination. The source address is the data pointer
        // at offset 4 plus the current position.
        ippsCopy_8u(*(byte**)((byte*)input + 4) + position, (byte*)buf, (int)count);
        *(int*)((byte*)input + 12) += (int)count;
        *cnt = count;
        // A short read still delivers its bytes and updates cnt and the position, but it returns
        // JPEG_ERR_BUFF. In the 100/90/16 example, cnt becomes 10, the position becomes 100, and
        // the result is JPEG_ERR_BUFF.
        return len == count ? _JPEG_ERROR.JPEG_OK : _JPEG_ERROR.JPEG_ERR_BUFF;
    }

    /// <summary>
    /// Reports the offset-12 position, which BufferInputSeek and BufferInputRead keep up to date;
    /// the call always returns JPEG_OK.
    /// </summary>
    internal static unsafe _JPEG_ERROR BufferInputGetPosition(CBufferInput* input, int* pos)
    {
        *pos = *(int*)((byte*)input + 12);
        return _JPEG_ERROR.JPEG_OK;
    }

    /// <summary>
    /// Sets up an RLEStream in place over pData and returns the same pointer. Both pointer slots,
    /// at offsets 0 and 4, start at pData, and the byte at 8 and the int at 12 start at zero.
    /// </summary>
    internal static unsafe DrasaBex.Aquarius.Library.ImageProcessing.RLEStream* RLEStreamCreate(DrasaBex.Aquarius.Library.ImageProcessing.RLEStream* stream, byte* pData)
    {
        *(byte**)stream = pData;
        *(byte**)((byte*)stream + 4) = pData;
        *((byte*)stream + 8) = 0;
        *(int*)((byte*)stream + 12) = 0;
        return stream;
    }

    /// <summary>
    /// Runs ippStaticInit at most once while dm is false, so repeated calls are cheap.
    /// </summary>
    internal static void initIPP()
    {
        if (!dm)
        {
            // The IppStatus returned here is not checked, and dm is set to true whatever status
            // comes back.
            ippStaticInit();
            dm = true;
        }
    }

    /// <summary>
    /// Raised when the cleanup after a failed load throws again. It carries both the first
    /// exception and the one raised during cleanup.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    /// <summary>
    /// Wraps the failure that stopped loading, so callers see the stage message together with the
    /// original cause.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds the handler to ModuleUninitializer; InitializeUninitializer uses this to hook
    /// DomainUnload.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler)
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Builds a System.Guid from a native _GUID laid out as a 4-byte field at offset 0, two 2-byte
    /// fields at offsets 4 and 6, and eight single bytes from 8 to 15.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Guid FromGUID(_GUID* guid)
    {
        byte* bytes = (byte*)guid;
        // The multi-byte fields are read in the machine's byte order and passed straight to the
        // Guid constructor. The last eight bytes go across one by one in the order they are
        // stored.
        return new System.Guid(*(uint*)bytes, *(ushort*)(bytes + 4), *(ushort*)(bytes + 6), bytes[8], bytes[9], bytes[10], bytes[11], bytes[12], bytes[13], bytes[14], bytes[15]);
    }

    /// <summary>
    /// Answers from the recorded native DLL-entry reason alone: it returns false when that value is
    /// 0 or 1 and true for any larger value.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        return __scrt_native_dllmain_reason > 1u;
    }

    /// <summary>
    /// Has the void* to int shape of UninitializeDefaultDomain but does no work: it ignores cookie
    /// and always returns 0. The KeepAlive call changes no state.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int DoNothing(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool DefaultDomainNeedsInitialization()
    {
        // True in two cases. The first is when hf() holds and dw is false. The second is when hg()
        // holds, ed is false and the native startup state is still at its default.
        // UninitializeDefaultDomain clears dw and ed and can reset that state, after which this
        // can report true again.
        return (hf() && !dw) || (hg() && !ed && __scrt_current_native_startup_state == default(__scrt_native_startup_state));
    }

    /// <summary>
    /// Returns du directly; nothing in this class sets du.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool DefaultDomainNeedsUninitialization()
    {
        return du;
    }

    internal static void ResetAppDomainInitialized()
    {
        appDomainInitialized = 0;
    }

    internal static void ResetUnloadStarted()
    {
        unloadStarted = 0;
    }

    internal static void ResetIsDefaultDomain()
    {
        isDefaultDomain = false;
    }

    /// <summary>
    /// Each Reset method puts one tracking field back to its zero or default value, so a later
    /// initialization starts from a clean state.
    /// </summary>
    internal static void ResetPerAppDomainProgress()
    {
        perAppDomainProgress = default(CrtImplementationDetails.Progress);
    }

    internal static void ResetPerProcessProgress()
    {
        perProcessProgress = default(CrtImplementationDetails.Progress);
    }

    internal static void ResetVtablesProgress()
    {
        vtablesProgress = default(CrtImplementationDetails.Progress);
    }

    internal static void ResetNativeProgress()
    {
        nativeProgress = default(CrtImplementationDetails.Progress);
    }

    /// <summary>
    /// Sets the failure message for this stage before calling hj(). If hj() throws, the message
    /// that LanguageSupportInitialize reports will name default-domain setup.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe void InitializeDefaultDomain(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        // A LanguageSupport pointer is used as a StringRoot here, so its first slot holds the
        // handle for the current failure message.
        StringRootAssign((StringRoot*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        hj();
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        // The message is replaced before the handler is registered, so a failure during
        // registration is reported with this text.
        StringRootAssign((StringRoot*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
        // Once registered, DomainUnload runs when the module is uninitialized and performs the
        // per-domain teardown.
        RegisterModuleUninitializer(new System.EventHandler(DomainUnload));
    }

    /// <summary>
    /// Calls _app_exit_callback; DomainUnload and Cleanup call this before deciding whether to call
    /// ia().
    /// </summary>
    [System.Security.SecurityCritical]
    internal static void UninitializeAppDomain()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Tears down default-domain state and always returns 0. It calls _exit_callback first, then
    /// clears dw and ed. Only when ea is set does it also run _cexit and reset the native startup
    /// state.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int UninitializeDefaultDomain(void* cookie)
    {
        _exit_callback();
        dw = false;
        // The _cexit path runs once per set ea, because ea is cleared right after it runs.
        if (ea)
        {
            _cexit();
            __scrt_current_native_startup_state = default(__scrt_native_startup_state);
            ea = false;
        }
        ed = false;
        return 0;
    }

    /// <summary>
    /// Per-domain unload handler registered by InitializeUninitializer. It does nothing unless the
    /// domain was marked initialized, and it runs its teardown at most once per domain.
    /// </summary>
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void DomainUnload(object sender, System.EventArgs e)
    {
        // Interlocked.Exchange returns the old value, so only the first caller sees 0 and goes on.
        // If the event fires twice, the second call finds 1 and returns at once.
        if (appDomainInitialized != 0 && System.Threading.Interlocked.Exchange(ref unloadStarted, 1) == 0)
        {
            // Counts this domain out of dx. With two live domains, dx goes from 2 to 1 on the
            // first unload, so ia() is not called; on the second it reaches 0.
            bool lastDomain = System.Threading.Interlocked.Decrement(ref dx) == 0;
            UninitializeAppDomain();
            // Per-domain cleanup always runs first, and ia() is called only after the last counted
            // domain is gone.
            if (lastDomain)
            {
                ia();
            }
        }
    }

    /// <summary>
    /// Undoes LanguageSupportInitialize's domain count after a load failure, with the same order of
    /// steps as DomainUnload but without the unloadStarted guard.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* languageSupport, System.Exception innerException)
    {
        try
        {
            // Reverses the Interlocked.Increment of dx made in LanguageSupportInitialize, so a
            // failed load does not leave the domain counted.
            bool lastDomain = System.Threading.Interlocked.Decrement(ref dx) == 0;
            UninitializeAppDomain();
            if (lastDomain)
            {
                ia();
            }
        }
        catch (System.Exception nestedException)
        {
            // If cleanup itself throws, that error is combined with the original load failure and
            // thrown. The caller's ThrowModuleLoadException is then never reached.
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
    }

    /// <summary>
    /// Sets up the message root that LanguageSupportInitialize and the Initialize stages write to.
    /// It must be called before any of them, because StringRootAssign needs an existing handle.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe CrtImplementationDetails.LanguageSupport* LanguageSupportCreate(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        StringRootCreate((StringRoot*)languageSupport);
        return languageSupport;
    }

    /// <summary>
    /// Frees the message handle; the LanguageSupport must not be used for messages after this.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe void LanguageSupportDestroy(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        StringRootFree((StringRoot*)languageSupport);
    }

    /// <summary>
    /// Runs module initialization for this domain through hx(). If anything throws, it undoes the
    /// domain count and rethrows as a ModuleLoadException carrying the most recent stage message.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void LanguageSupportInitialize(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        // Records whether dx was raised, so the catch block undoes the count only when it was
        // actually taken.
        bool domainCounted = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Default message. Any later StringRootAssign on the same root, such as in
            // InitializeDefaultDomain or InitializeUninitializer, replaces it, so the thrown
            // message names the last stage that set one.
            StringRootAssign((StringRoot*)languageSupport, "The C++ module failed to load.\n");
            // The increment sits in the finally of an empty try inside a prepared constrained
            // region. This keeps the increment and the domainCounted flag from being split by an
            // asynchronous abort.
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref dx);
                domainCounted = true;
            }
            // hx() receives the same LanguageSupport, so stages it runs can update the failure
            // message.
            hx(languageSupport);
        }
        catch (System.Exception exception)
        {
            // Skipping Cleanup when the count was never taken stops dx from being decremented one
            // time too many.
            if (domainCounted)
            {
                Cleanup(languageSupport, exception);
            }
            // GetString reads the message as it stands now, so the exception text reflects the
            // stage that failed.
            ThrowModuleLoadException(GetString((StringRoot*)languageSupport), exception);
        }
    }

    /// <summary>
    /// Returns the string target of the handle stored in the root's first slot. It is used to read
    /// the current load-failure message.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe string GetString(StringRoot* root)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)root);
        return (string)handle.Target;
    }

    /// <summary>
    /// Replaces the root's string through its existing handle and returns the root. The handle
    /// value in the slot stays the same.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe StringRoot* StringRootAssign(StringRoot* root, string value)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)root);
        handle.Target = value;
        return root;
    }

    /// <summary>
    /// Frees the string handle and nulls the slot; StringRootCreate must run again before the root
    /// is reused.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void StringRootFree(StringRoot* root)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(void**)root);
        handle.Free();
        *(void**)root = null;
    }

    /// <summary>
    /// Allocates an empty Normal GCHandle and stores its raw value in the root's first slot.
    /// LanguageSupportCreate calls this.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe StringRoot* StringRootCreate(StringRoot* root)
    {
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(void**)root = handle.ToPointer();
        return root;
    }

    /// <summary>
    /// Returns the lock handle boxed as a GCHandle, or null when lockHandle has not been set. The
    /// ValueType return type is what allows null here.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetLockHandle()
    {
        if (lockHandle != null)
        {
            return System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(lockHandle));
        }
        return null;
    }

    /// <summary>
    /// Clears lockHandle before passing the new object to ip(), so GetLockHandle returns null until
    /// lockHandle is set again.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void SetLockObject(object value)
    {
        lockHandle = null;
        ip(value);
    }

    /// <summary>
    /// Whether a lock object is present is decided only by iq() returning non-null; lockHandle is
    /// not consulted.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool LockObjectExists()
    {
        return iq() != null;
    }

    /// <summary>
    /// Takes one reference on the lock, creating the object on first use. The first call leaves
    /// lockRefCount at 1 and each later call raises it by one.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void AddLockReference()
    {
        // The count is reset to 0 together with creating the object, so a leftover count cannot
        // carry over to a new lock object.
        if (!LockObjectExists())
        {
            SetLockObject(new object());
            lockRefCount = 0;
        }
        lockRefCount = lockRefCount + 1;
    }

    /// <summary>
    /// Drops one reference and calls ir() when the count reaches exactly 0. Calls should therefore
    /// match AddLockReference calls one for one.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void RemoveLockReference()
    {
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0)
        {
            ir();
        }
    }

    /// <summary>
    /// Blocks on the monitor of iq(). Each EnterLock must be matched by an ExitLock on the same
    /// thread.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void EnterLock()
    {
        System.Threading.Monitor.Enter(iq());
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ExitLock()
    {
        System.Threading.Monitor.Exit(iq());
    }

    /// <summary>
    /// Takes the monitor only when a lock object exists. It returns whether it did, and the caller
    /// should release with TryExitLock only when it returned true.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool entered = false;
        if (LockObjectExists())
        {
            EnterLock();
            entered = true;
        }
        return entered;
    }

    /// <summary>
    /// Releases the monitor when a lock object exists and reports whether it did.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool exited = false;
        if (LockObjectExists())
        {
            ExitLock();
            exited = true;
        }
        return exited;
    }

    /// <summary>
    /// Adds a reference and then reports whether a lock object is now present. The _initatexit
    /// methods use this result to decide whether to build their tables.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        AddLockReference();
        return LockObjectExists();
    }

    /// <summary>
    /// Gives back the reference taken by InitializeLock.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        RemoveLockReference();
    }

    /// <summary>
    /// Appends func to a growable table of function pointers whose begin, end and capacity are
    /// passed by address. It returns 0 on success and -1 when func is null, no lock object exists,
    /// or memory runs out. The begin and end slots hold encoded pointers and are re-encoded after
    /// every change.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        delegate*<void> registered = null;
        // A null function is refused before any locking.
        if (func == null)
        {
            return -1;
        }
        // With no lock object nothing is registered and the method returns -1.
        if (TryEnterLock())
        {
            try
            {
                try
                {
                    // Both bounds are decoded before use; the raw slot values are not usable
                    // addresses.
                    delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                    delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                    // Bytes already filled. Dividing by the pointer size gives the entry count.
                    int usedBytes = (int)((byte*)end - (byte*)begin);
                    // Grows only when the table is full. With capacity 32 and 31 entries, 31 < 31
                    // is false and there is still room; with 32 entries, 31 < 32 is true and it
                    // grows.
                    if (*__pexit_list_size - 1 < (uint)(usedBytes / sizeof(void*)))
                    {
                        try
                        {
                            // Growth is in bytes: the current size plus at most 2048 more. With
                            // 4-byte pointers and capacity 32, the current size is 128 bytes, the
                            // new size is 256, and capacity becomes 64.
                            uint currentBytes = *__pexit_list_size * (uint)sizeof(void*);
                            // The 2048-byte cap matches the 512-entry cap on capacity growth when
                            // pointers are 4 bytes. At capacity 1024, the block goes from 4096 to
                            // 6144 bytes and capacity to 1536.
                            uint growBytes = currentBytes < 2048u ? currentBytes : 2048u;
                            // ReAllocHGlobal may move the block, so the end pointer is rebuilt
                            // from the new base plus usedBytes before begin is replaced.
                            System.IntPtr grown = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr(begin), new System.IntPtr((int)(currentBytes + growBytes)));
                            end = (delegate*<void>*)((byte*)grown.ToPointer() + usedBytes);
                            begin = (delegate*<void>*)grown.ToPointer();
                            // Capacity is raised by min(size, 512) entries, so it doubles until
                            // each step adds a flat 512.
                            uint size = *__pexit_list_size;
                            *__pexit_list_size = size + (512u < size ? 512u : size);
                        }
                        catch (System.OutOfMemoryException)
                        {
                            // If the large growth runs out of memory, a retry grows the table by
                            // just four entries. If that also fails, the outer catch leaves the
                            // table unchanged and the method returns -1.
                            System.IntPtr grown = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr(begin), new System.IntPtr((int)((*__pexit_list_size + 4) * (uint)sizeof(void*))));
                            end = (delegate*<void>*)((byte*)grown.ToPointer() + usedBytes);
                            begin = (delegate*<void>*)grown.ToPointer();
                            *__pexit_list_size = *__pexit_list_size + 4;
                        }
                    }
                    *end = func;
                    end++;
                    // Records that the append happened; the success test after the lock is
                    // released uses this.
                    registered = func;
                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer(end);
                }
                catch (System.OutOfMemoryException)
                {
                }
            }
            finally
            {
                TryExitLock();
            }
            // The result is decided after TryExitLock in the finally, so the lock is released on
            // every path before returning.
            if (registered != null)
            {
                return 0;
            }
        }
        return -1;
    }

    /// <summary>
    /// Sets up a module-wide exit table of 128 bytes with capacity 32 and both bounds at the same
    /// encoded address, meaning empty. It returns 1 on success and 0 if InitializeLock reports no
    /// lock object.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (InitializeLock())
        {
            // 128 bytes give 32 entries when pointers are 4 bytes, matching the capacity of 32
            // written below.
            System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            en = (delegate*<void>*)EncodePointer(block.ToPointer());
            er = en;
            eo = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Per-domain version of _initatexit_m. Begin and end both point to a new 128-byte block and
    /// capacity is 32, so the table starts empty.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (InitializeLock())
        {
            System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            // The begin pointer is stored encoded. End is copied from it, so both hold the same
            // encoded value while the table is empty.
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        // Returns 1 even when InitializeLock fails and no table is built, unlike _initatexit_m,
        // which returns 0 in that case.
        return 1;
    }

    /// <summary>
    /// The handle of the module that defines CrtImplementationDetails.ThisModule, used by
    /// ResolveMethod to resolve tokens.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The pointer value passed in is treated as a metadata method token. The token is resolved in
    /// this module and the method's native entry point is returned as a callable pointer.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
    {
        System.ModuleHandle module = GetThisModuleHandle();
        // Only the low 32 bits of the value are used as the token, so a value that is not a valid
        // method token of this module makes ResolveMethodHandle throw.
        System.RuntimeMethodHandle method = module.ResolveMethodHandle((int)(nint)methodToken);
        // GetFunctionPointer returns the entry point the runtime provides for the resolved method.
        System.IntPtr pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }
}
