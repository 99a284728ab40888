// Stand-in for the native client of the render/database server: shared helpers of the
// hand-written native functions.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

internal static class NativeClient
{
    /// <summary>kVLIErrUnimplemented: the answer of a server request the stand-in does not serve.</summary>
    internal const int Unimplemented = -29;

    // Native records keep some pointers in 32-bit slots that managed code reads as int. On a
    // 64-bit process a pointer does not fit, so such a slot holds a small id of the block instead.
    private static readonly List<IntPtr> slots = new List<IntPtr> { IntPtr.Zero };

    internal static unsafe int Slot(void* block)
    {
        if (block == null)
        {
            return 0;
        }
        lock (slots)
        {
            slots.Add((IntPtr)block);
            return slots.Count - 1;
        }
    }

    internal static unsafe void* SlotPointer(int slot)
    {
        lock (slots)
        {
            return (slot > 0 && slot < slots.Count) ? (void*)slots[slot] : null;
        }
    }

    internal static unsafe void* FreeSlot(int slot)
    {
        lock (slots)
        {
            if (slot <= 0 || slot >= slots.Count)
            {
                return null;
            }
            void* block = (void*)slots[slot];
            slots[slot] = IntPtr.Zero;
            return block;
        }
    }

    /// <summary>
    /// Releases a native object a wrapper owned: its record fields are dropped and a block the
    /// client allocated is freed; a borrowed view inside another block is left alone.
    /// </summary>
    internal static unsafe void Release(void* block)
    {
        if (block != null)
        {
            NativeRecords.Forget(block);
            Module1.c(block);
        }
    }

    internal static unsafe void CopyRecord(void* source, void* target)
    {
        NativeRecords.Copy(source, target);
    }

    private static readonly Dictionary<IntPtr, object> callbacks = new Dictionary<IntPtr, object>();

    /// <summary>A native callback object that calls the managed monitor or sink back.</summary>
    internal static unsafe void* NewCallback(object target)
    {
        void* block = Module1.aao(16);
        lock (callbacks)
        {
            callbacks[(IntPtr)block] = target;
        }
        return block;
    }

    internal static unsafe object CallbackTarget(void* block)
    {
        lock (callbacks)
        {
            object target;
            return (block != null && callbacks.TryGetValue((IntPtr)block, out target)) ? target : null;
        }
    }

    internal static unsafe void FreeCallback(void* block)
    {
        if (block != null)
        {
            lock (callbacks)
            {
                callbacks.Remove((IntPtr)block);
            }
            Module1.c(block);
        }
    }

    /// <summary>A new zero-terminated UTF-8 copy of text (null for null); the caller owns it.</summary>
    internal static unsafe sbyte* NewCString(string text)
    {
        if (text == null)
        {
            return null;
        }
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        byte* p = (byte*)Module1.aam((uint)bytes.Length + 1);
        Marshal.Copy(bytes, 0, (IntPtr)p, bytes.Length);
        p[bytes.Length] = 0;
        return (sbyte*)p;
    }

    private static readonly Dictionary<string, IntPtr> interned = new Dictionary<string, IntPtr>();

    /// <summary>A zero-terminated copy of text that lives as long as the process (records hand out
    /// borrowed strings).</summary>
    internal static unsafe sbyte* CString(string text)
    {
        if (text == null)
        {
            return null;
        }
        lock (interned)
        {
            IntPtr p;
            if (!interned.TryGetValue(text, out p))
            {
                p = (IntPtr)NewCString(text);
                interned[text] = p;
            }
            return (sbyte*)p;
        }
    }

    /// <summary>Writes text zero-terminated into a fixed-size field of a native record.</summary>
    internal static unsafe void WriteText(void* record, int offset, int size, string text)
    {
        byte* field = (byte*)record + offset;
        byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
        int n = Math.Min(bytes.Length, size - 1);
        for (int i = 0; i < n; i++)
        {
            field[i] = bytes[i];
        }
        field[n] = 0;
    }
}
