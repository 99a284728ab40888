// Stand-in for the native client of the render/database server: the C runtime pieces the mixed
// assembly linked in (operator new/delete, malloc/free, C strings), its pixel helpers, palette
// workers and the CryptoAPI calls of the string cipher (handed on to the framework's AES).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

internal static partial class Module1
{
    // The six string-table globals of the native image. They hold no text in this stand-in: each
    // points at a null string pointer.
    private static readonly IntPtr noText = Marshal.AllocHGlobal(IntPtr.Size);

    internal static unsafe sbyte** i1 { get { return NoText(); } }
    internal static unsafe sbyte** i2 { get { return NoText(); } }
    internal static unsafe sbyte** i3 { get { return NoText(); } }
    internal static unsafe sbyte** i4 { get { return NoText(); } }
    internal static unsafe sbyte** i5 { get { return NoText(); } }
    internal static unsafe sbyte** i6 { get { return NoText(); } }

    private static unsafe sbyte** NoText()
    {
        *(IntPtr*)noText = IntPtr.Zero;
        return (sbyte**)noText;
    }

    // ---- memory: zero-filled blocks from the process heap ----
    private static readonly HashSet<IntPtr> blocks = new HashSet<IntPtr>();

    internal static unsafe void* aao(uint size)
    {
        IntPtr block = Marshal.AllocHGlobal((int)Math.Max(size, 1u));
        lock (blocks)
        {
            blocks.Add(block);
        }
        byte* p = (byte*)block;
        for (uint i = 0; i < size; i++)
        {
            p[i] = 0;
        }
        return (void*)block;
    }

    internal static unsafe void* aam(uint size) { return aao(size); }
    internal static unsafe void* NativeNew(uint size) { return aao(size); }
    internal static unsafe void* NativeNewArray(uint size) { return aao(size); }
    internal static unsafe void* Allocate(uint size) { return aao(size); }
    internal static unsafe void* AllocateArray(uint size) { return aao(size); }

    /// <summary>Frees a block of this heap; a pointer into the middle of a block is ignored.</summary>
    internal static unsafe void c(void* block)
    {
        if (block == null)
        {
            return;
        }
        lock (blocks)
        {
            if (!blocks.Remove((IntPtr)block))
            {
                return;
            }
        }
        Marshal.FreeHGlobal((IntPtr)block);
    }

    internal static unsafe void a(void* block, uint size) { c(block); }
    internal static unsafe void b(void* block, uint size) { c(block); }
    internal static unsafe void a(byte* block, uint size) { c(block); }
    internal static unsafe void c(byte* block) { c((void*)block); }
    internal static unsafe void c(ushort* block) { c((void*)block); }
    internal static unsafe void NativeDelete(void* block, uint size) { c(block); }
    internal static unsafe void NativeDeleteArray(void* block, uint size) { c(block); }
    internal static unsafe void NativeDeleteArray(void* block) { c(block); }
    internal static unsafe void Deallocate(void* block, uint size) { c(block); }
    internal static unsafe void DeallocateArray(sbyte* block) { c(block); }

    /// <summary>Frees a block named by a 32-bit slot (see NativeClient.Slot).</summary>
    internal static unsafe void c(int slot)
    {
        c(NativeClient.FreeSlot(slot));
    }

    /// <summary>Out-of-range failure of the native vector code.</summary>
    internal static void aw()
    {
        throw new IndexOutOfRangeException();
    }

    // ---- C strings ----
    internal static unsafe string e(sbyte* text)
    {
        return (text == null) ? null : Marshal.PtrToStringAnsi((IntPtr)text);
    }

    /// <summary>A string named by a 32-bit slot of a native record.</summary>
    internal static unsafe string e(int slot)
    {
        return e((sbyte*)NativeClient.SlotPointer(slot));
    }

    internal static unsafe string ToStr(sbyte* text) { return e(text); }
    internal static unsafe string StringFromNullTerminatedCharPtr(sbyte* text) { return e(text); }

    // ---- pixel helpers ----
    /// <summary>
    /// A table of 2^bitDepth 4-byte entries (B, G, R, A of each palette int); entries past the
    /// palette stay 0.
    /// </summary>
    internal static unsafe PaletteEntry* a(int[] palette, byte bitDepth)
    {
        if (palette == null || bitDepth > 16)
        {
            return null;
        }
        int count = 1 << bitDepth;
        uint* table = (uint*)aam((uint)(count * 4));
        for (int i = 0; i < count && i < palette.Length; i++)
        {
            table[i] = (uint)palette[i];
        }
        return (PaletteEntry*)table;
    }

    internal static unsafe void a(Pixel24* target, PaletteEntry* entry)
    {
        byte* dst = (byte*)target;
        byte* src = (byte*)entry;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void a(Pixel24* target, Pixel24* source, byte alpha, byte inverseAlpha)
    {
        byte* dst = (byte*)target;
        byte* src = (byte*)source;
        for (int i = 0; i < 3; i++)
        {
            dst[i] = (byte)((src[i] * alpha + dst[i] * inverseAlpha) / 255);
        }
    }

    /// <summary>
    /// Palette worker: maps the 8-bit samples of rows Count..Capacity through the table into
    /// 24-bit pixels.
    /// </summary>
    internal static unsafe void d(object state)
    {
        BufferDescriptor part = (BufferDescriptor)state;
        for (int y = part.Count; y <= part.Capacity; y++)
        {
            byte* src = part.SourceData + y * part.Width;
            byte* dst = part.TargetData + y * part.Stride;
            for (int x = 0; x < part.Width; x++)
            {
                a((Pixel24*)(dst + x * 3), (PaletteEntry*)(part.Indices + src[x]));
            }
        }
    }

    /// <summary>
    /// Palette worker: maps the 8-bit samples of rows Count..Capacity through the table into
    /// 32-bit ARGB pixels.
    /// </summary>
    internal static unsafe void c(object state)
    {
        BufferDescriptor part = (BufferDescriptor)state;
        for (int y = part.Count; y <= part.Capacity; y++)
        {
            byte* src = part.SourceData + y * part.Width;
            uint* dst = (uint*)(part.TargetData + y * part.Stride);
            for (int x = 0; x < part.Width; x++)
            {
                dst[x] = part.Indices[src[x]];
            }
        }
    }

    // ---- CryptoAPI (advapi32) on the framework's AES ----
    private static readonly Dictionary<uint, Aes> cryptKeys = new Dictionary<uint, Aes>();
    private static readonly HashSet<uint> cryptContexts = new HashSet<uint>();
    private static uint nextCryptHandle = 1;

    internal static bool CryptAcquireContext(out uint context)
    {
        lock (cryptKeys)
        {
            context = nextCryptHandle++;
            cryptContexts.Add(context);
        }
        return true;
    }

    internal static bool CryptImportKey(uint context, byte[] key, out uint keyHandle)
    {
        keyHandle = 0;
        lock (cryptKeys)
        {
            if (!cryptContexts.Contains(context))
            {
                return false;
            }
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = key;
            keyHandle = nextCryptHandle++;
            cryptKeys[keyHandle] = aes;
        }
        return true;
    }

    internal static bool CryptSetKeyParamIv(uint keyHandle, byte[] iv)
    {
        lock (cryptKeys)
        {
            Aes aes;
            if (!cryptKeys.TryGetValue(keyHandle, out aes))
            {
                return false;
            }
            aes.IV = iv;
        }
        return true;
    }

    internal static byte[] CryptEncrypt(uint keyHandle, byte[] data)
    {
        lock (cryptKeys)
        {
            Aes aes;
            if (!cryptKeys.TryGetValue(keyHandle, out aes))
            {
                return null;
            }
            using (ICryptoTransform transform = aes.CreateEncryptor())
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }

    internal static byte[] CryptDecrypt(uint keyHandle, byte[] data)
    {
        lock (cryptKeys)
        {
            Aes aes;
            if (!cryptKeys.TryGetValue(keyHandle, out aes))
            {
                return null;
            }
            try
            {
                using (ICryptoTransform transform = aes.CreateDecryptor())
                {
                    return transform.TransformFinalBlock(data, 0, data.Length);
                }
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
    }

    /// <summary>CryptDestroyKey.</summary>
    internal static void aan(uint keyHandle)
    {
        lock (cryptKeys)
        {
            Aes aes;
            if (cryptKeys.TryGetValue(keyHandle, out aes))
            {
                aes.Dispose();
                cryptKeys.Remove(keyHandle);
            }
        }
    }

    /// <summary>CryptReleaseContext.</summary>
    internal static void a(uint context, uint flags)
    {
        lock (cryptKeys)
        {
            cryptContexts.Remove(context);
        }
    }
}

internal static partial class NativeMethods
{
    internal static unsafe void* Allocate(uint size) { return Module1.aao(size); }
    internal static unsafe void* AllocateArray(uint size) { return Module1.aao(size); }
    internal static unsafe void Free(void* block, uint size) { Module1.c(block); }
    internal static unsafe void FreeArray(void* block) { Module1.c(block); }
    internal static unsafe string ToManagedString(sbyte* text) { return Module1.e(text); }
}
