// Module1 members that Module1.cs and the library use and no file holds: the module's native start-up
// state and functions (declared, as Module1.cs declares its other native functions), the decoder entry fs
// that only the uncalled codec class reaches, and AllocateNative, the C heap allocation the
// signed-to-unsigned tables use.
internal partial class Module1
{
    /// <summary>
    /// These flags and counters are only declared here; as statics they start as false or 0 until
    /// some other code assigns them.
    /// </summary>
    internal static bool dm;

    internal static bool dw;

    internal static bool ed;

    internal static bool ea;

    internal static bool du;

    internal static int dx;

    /// <summary>
    /// Each points at a slot, or a run of slots, holding parameterless void function pointers; both
    /// start as null.
    /// </summary>
    internal static unsafe delegate*<void>* en;

    internal static unsafe delegate*<void>* er;

    internal static uint eo;

    internal static uint __scrt_native_dllmain_reason;

    /// <summary>
    /// __scrt_native_startup_state is an empty enum in NativeTypes.cs, so this field holds only a
    /// raw number that matches no named member; it starts at 0.
    /// </summary>
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    /// <summary>
    /// MethodImplOptions.Unmanaged marks the body as native code, PreserveSig hands the return
    /// value back exactly as declared, and SuppressUnmanagedCodeSecurity skips the code-access
    /// security stack walk on each call. Every declaration below carries the same three attributes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void gm();

    /// <summary>
    /// The parameter is a managed function pointer, delegate*&lt;void&gt;, so only the address of a
    /// static method that takes no arguments and returns nothing fits it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _atexit_m(delegate*<void> p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern bool hf();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern bool hg();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void hj();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ia();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void hx(CrtImplementationDetails.LanguageSupport* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ip(object p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern object iq();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ir();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _exit_callback();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _app_exit_callback();

    /// <summary>
    /// The MarshalAs U1 on the return reads the native result as one byte: 0 becomes false and any
    /// other value becomes true.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool fs(byte* p0, uint p1, byte* p2, uint p3);

    /// <summary>
    /// Allocates size bytes from the native heap; the block is released with Marshal.FreeHGlobal.
    /// </summary>
    internal static unsafe void* AllocateNative(uint size)
    {
        return System.Runtime.InteropServices.Marshal.AllocHGlobal((System.IntPtr)size).ToPointer();
    }
}
