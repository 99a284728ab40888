// Stand-in for the native analysis engine (the server plug-in process): builds the native records
// the plug-in contexts read. Records live in memory below 2 GB (mmap at a free low address), because the
// contexts read the records' vector pointers as signed 32-bit values, as the native 32-bit engine wrote them.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace AnalysisEngine
{
    /// <summary>
    ///   One message's memory: records are allocated from it and freed together.
    /// </summary>
    public sealed unsafe class NativeMessage : IDisposable
    {
        private const int Size = 1 << 20;
        private byte* memory;
        private int used;

        public NativeMessage()
        {
            // PROT_READ | PROT_WRITE; MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, at the first free
            // hint below 2 GB; kernels before 4.17 take the flag as a plain hint: a block elsewhere goes back
            for (long hint = 0x10000000; hint <= 0x80000000L - Size; hint += Size)
            {
                memory = (byte*)mmap((IntPtr)hint, (UIntPtr)Size, 3, 0x02 | 0x20 | 0x100000, -1, IntPtr.Zero);
                if ((long)memory == hint)
                    return;
                if ((long)memory != -1)
                    munmap((IntPtr)memory, (UIntPtr)Size);
            }
            throw new OutOfMemoryException("no free memory below 2 GB");
        }

        public byte* Alloc(int size)
        {
            var block = memory + used;
            used += (size + 15) & ~15;
            if (used > Size)
                throw new OutOfMemoryException("message too large");
            return block;
        }

        /// <summary>
        ///   A call or answer record: id (int tag 3, or null) at +8, payload from +24.
        /// </summary>
        public byte* Record(int payloadSize, long id)
        {
            var record = Alloc(24 + payloadSize);
            if (id != 0)
            {
                *(int*)(record + 8) = 3;
                *(int*)(record + 16) = (int)id;
            }
            return record;
        }

        /// <summary>
        ///   A 32-bit vector (begin, end, capacity) over the given bytes, written at target.
        /// </summary>
        public void Vector(byte* target, byte[] items)
        {
            var begin = Alloc(items.Length);
            Marshal.Copy(items, 0, (IntPtr)begin, items.Length);
            *(int*)target = (int)(long)begin;
            *(int*)(target + 4) = (int)(long)(begin + items.Length);
            *(int*)(target + 8) = (int)(long)(begin + items.Length);
        }

        /// <summary>
        ///   A 32-bit vector of count items of itemSize bytes, written at target; the items' memory.
        /// </summary>
        public byte* Vector(byte* target, int count, int itemSize)
        {
            var begin = Alloc(count * itemSize);
            *(int*)target = (int)(long)begin;
            *(int*)(target + 4) = (int)(long)(begin + count * itemSize);
            *(int*)(target + 8) = (int)(long)(begin + count * itemSize);
            return begin;
        }

        public byte* Text(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            var copy = Alloc(bytes.Length + 1);
            Marshal.Copy(bytes, 0, (IntPtr)copy, bytes.Length);
            return copy;
        }

        /// <summary>
        ///   An error record: id at +8, code at +24, text at +28 as a small string (inline below 16
        ///   bytes, else a pointer), its length at +44 and capacity at +48.
        /// </summary>
        public byte* Error(long id, int code, string text)
        {
            var record = Record(32, id);
            *(int*)(record + 24) = code;
            var bytes = Encoding.UTF8.GetBytes(text);
            if (bytes.Length < 16)
            {
                Marshal.Copy(bytes, 0, (IntPtr)(record + 28), bytes.Length);
                *(uint*)(record + 48) = 15;
            }
            else
            {
                *(byte**)(record + 28) = Text(text);
                *(uint*)(record + 48) = (uint)bytes.Length;
            }
            *(uint*)(record + 44) = (uint)bytes.Length;
            return record;
        }

        public void Dispose()
        {
            if (memory != null)
                munmap((IntPtr)memory, (UIntPtr)Size);
            memory = null;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr mmap(IntPtr address, UIntPtr length, int protection, int flags, int fd, IntPtr offset);

        [DllImport("libc")]
        private static extern int munmap(IntPtr address, UIntPtr length);
    }
}
