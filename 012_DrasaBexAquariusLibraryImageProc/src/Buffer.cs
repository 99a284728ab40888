using System;
using System.Runtime.InteropServices;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    /// <summary>
    /// Reference count at the head of a shared native block; Image.Free releases one reference.
    /// </summary>
    internal struct RefCount
    {
        internal int Count;
    }

    /// <summary>
    /// A native pixel or table block with its reference count first, so a Buffer* is also a RefCount*.
    /// Alloc drops the old contents; new contents are not cleared.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct Buffer
    {
        internal RefCount RefCount;

        private int size;

        private void* value;

        internal int Size
        {
            get { return size; }
        }

        internal void* Value
        {
            get { return value; }
        }

        internal void Alloc(int newSize)
        {
            Free();
            value = (void*)Marshal.AllocHGlobal(newSize);
            size = newSize;
        }

        internal void Free()
        {
            if (value != null)
            {
                Marshal.FreeHGlobal((IntPtr)value);
            }
            value = null;
            size = 0;
        }

        /// <summary>
        /// A new block with one reference, holding size bytes.
        /// </summary>
        internal static Buffer* Create(int size)
        {
            Buffer* buffer = (Buffer*)Marshal.AllocHGlobal(sizeof(Buffer));
            *buffer = new Buffer();
            buffer->RefCount.Count = 1;
            buffer->Alloc(size);
            return buffer;
        }

        /// <summary>
        /// Frees the contents and the Buffer itself.
        /// </summary>
        internal static void Destroy(Buffer* buffer)
        {
            buffer->Free();
            Marshal.FreeHGlobal((IntPtr)buffer);
        }
    }

    internal static partial class NativeMethods
    {
        /// <summary>
        /// Drops one reference; the last one frees the block.
        /// </summary>
        internal static unsafe void ReleaseBuffer(RefCount* refCount)
        {
            if (--refCount->Count <= 0)
            {
                Buffer.Destroy((Buffer*)refCount);
            }
        }

        internal static unsafe void* GetBufferData(Buffer* buffer)
        {
            return buffer->Value;
        }

        [DllImport("gdi32.dll")]
        internal static extern unsafe void* SelectObject(HDC__* hdc, void* gdiObject);

        [DllImport("gdi32.dll")]
        internal static extern unsafe int DeleteObject(void* gdiObject);

        [DllImport("gdi32.dll")]
        internal static extern unsafe int DeleteDC(HDC__* hdc);
    }
}
