/*
 * Owns one block of native memory reached through NativeMethods malloc, realloc and free. Length
 * is the allocated size, and SizeUsed is the count of bytes callers treat as content. Allocate
 * creates the block and Resize changes it while resetting SizeUsed to zero. Free, Close, Dispose
 * and the finalizer all release it through Free. Contents are read out by copying to a writer or
 * stream in 64 KiB chunks, or through GetStream, whose stream holds a reference to this object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.IO;

namespace DrasaBex.Aquarius.Library.Win32
{
    public class UnmanagedMemory : IDisposable
    {
        private unsafe byte* _data;

        private uint _length;

        /// <summary>
        /// Set by callers after they fill the block; GetStream and Compare look only at these
        /// bytes, not at Length.
        /// </summary>
        private uint _sizeUsed;

        internal unsafe byte* GetData()
        {
            return _data;
        }

        protected unsafe UnmanagedMemory()
        {
            _data = null;
            _length = 0u;
            _sizeUsed = 0u;
        }

        ~UnmanagedMemory()
        {
            Free();
        }

        /// <summary>
        /// Resets the pointer and Length so later calls do nothing, but leaves SizeUsed unchanged.
        /// </summary>
        public unsafe void Free()
        {
            byte* ptr = _data;
            if (ptr != null)
            {
                NativeMethods.free(ptr);
                _data = null;
                _length = 0u;
            }
        }

        public uint SizeUsed
        {
            get
            {
                return _sizeUsed;
            }
            set
            {
                _sizeUsed = value;
            }
        }

        public unsafe byte* Pointer
        {
            get
            {
                return _data;
            }
        }

        public uint Length
        {
            get
            {
                return _length;
            }
        }

        public virtual void Close()
        {
            Free();
        }

        /// <summary>
        /// The stream spans SizeUsed bytes from the current pointer and keeps this object
        /// referenced, so the finalizer cannot free the block while the stream is still reachable.
        /// </summary>
        public unsafe System.IO.UnmanagedMemoryStream GetStream()
        {
            return new UnmanagedMemoryStream(this, _data, (int)_sizeUsed);
        }

        /// <summary>
        /// Copies length bytes from the start of the block through a 64 KiB managed array, since
        /// Marshal.Copy needs a managed target. For example, length 150000 goes out as 65536, 65536
        /// and 18928. Zero or negative length writes nothing, and length is not checked against
        /// Length.
        /// </summary>
        public unsafe void Write(BinaryWriter writer, int length)
        {
            byte[] buffer = new byte[65536];
            byte* data = _data;
            int remaining = length;
            if (length > 0)
            {
                int chunk;
                do
                {
                    chunk = ((remaining < 65536) ? remaining : 65536);
                    Marshal.Copy((IntPtr)data, buffer, 0, chunk);
                    writer.Write(buffer, 0, chunk);
                    remaining -= chunk;
                    data += chunk;
                }
                while (remaining > 0);
            }
        }

        /// <summary>
        /// Same chunked copy as the BinaryWriter overload, written to a Stream instead.
        /// </summary>
        public unsafe void Write(Stream stream, int length)
        {
            byte[] buffer = new byte[65536];
            byte* data = _data;
            int remaining = length;
            if (length > 0)
            {
                int chunk;
                do
                {
                    chunk = ((remaining < 65536) ? remaining : 65536);
                    Marshal.Copy((IntPtr)data, buffer, 0, chunk);
                    stream.Write(buffer, 0, chunk);
                    remaining -= chunk;
                    data += chunk;
                }
                while (remaining > 0);
            }
        }

        /// <summary>
        /// SizeUsed drops to zero after every resize, so callers must set it again once the content
        /// is in place.
        /// </summary>
        public unsafe void Resize(uint length)
        {
            _data = (byte*)NativeMethods.realloc(_data, length);
            _length = length;
            _sizeUsed = 0u;
        }

        /// <summary>
        /// A zero length gives an object with a null pointer and Length 0 rather than a zero-byte
        /// allocation.
        /// </summary>
        public static unsafe UnmanagedMemory Allocate(uint length)
        {
            UnmanagedMemory unmanagedMemory = new UnmanagedMemory();
            if (length != 0)
            {
                unmanagedMemory._data = (byte*)NativeMethods.malloc(length);
                unmanagedMemory._length = length;
                unmanagedMemory._sizeUsed = 0u;
            }
            return unmanagedMemory;
        }

        /// <summary>
        /// Compares byte by byte over SizeUsed and returns -1 or 1 at the first differing byte.
        /// Both null returns 1. One null or a different SizeUsed returns 0, and equal contents also
        /// return 0.
        /// </summary>
        public static unsafe int Compare(UnmanagedMemory mem1, UnmanagedMemory mem2)
        {
            if (mem1 == null)
            {
                return (mem2 == null) ? 1 : 0;
            }
            if (mem2 == null)
            {
                return 0;
            }
            uint sizeUsed = mem1._sizeUsed;
            if (sizeUsed != mem2._sizeUsed)
            {
                return 0;
            }
            byte* data1 = mem1._data;
            byte* data2 = mem2._data;
            for (uint index = 0; index < sizeUsed; index++)
            {
                if (data1[index] < data2[index])
                {
                    return -1;
                }
                if (data1[index] > data2[index])
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Both paths just free the native block, since this class holds no other disposable
        /// members.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            this.Free();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
