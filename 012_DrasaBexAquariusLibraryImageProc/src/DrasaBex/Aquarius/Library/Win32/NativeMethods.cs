/*
 * Maps the C heap calls onto Marshal's HGlobal allocator, so a block from malloc or realloc must
 * be freed through free here and not through the C runtime.
 */
using System;
using System.Runtime.InteropServices;

namespace DrasaBex.Aquarius.Library.Win32
{
    /// <summary>
    /// The C heap calls UnmanagedMemory makes, handed on to Marshal's native allocator.
    /// </summary>
    internal static class NativeMethods
    {
        internal static unsafe void* malloc(uint size)
        {
            return (void*)Marshal.AllocHGlobal((IntPtr)size);
        }

        internal static unsafe void* realloc(void* block, uint size)
        {
            // A null block takes a fresh allocation, as C realloc does.
            if (block == null)
            {
                return malloc(size);
            }
            return (void*)Marshal.ReAllocHGlobal((IntPtr)block, (IntPtr)size);
        }

        internal static unsafe void free(void* block)
        {
            Marshal.FreeHGlobal((IntPtr)block);
        }
    }
}
