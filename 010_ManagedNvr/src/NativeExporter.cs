/*
 * Base for exporters over a native handle: subclasses provide Write and Flush, while the export
 * methods pass entries, volumes or raw bytes to Module1 and return its int result. ExportRange and
 * ExportBytes stage their input in temporary native arrays that are freed right after the call.
 */
using System;
using System.Runtime.InteropServices;

public abstract partial class NativeExporter : IDisposable
{
    internal unsafe ExporterHandle* handle;

    public abstract void Write(byte[] data);

    public abstract void Flush();

    private void DoneUnmanaged()
    {
        ReleaseNative();
    }

    public unsafe int ExportRange(NativeEntryList entries, VolumeImage[] volumes)
    {
        int num;
        EntryPointer** pointerArray;
        uint num2 = (uint)volumes.Length;
        uint num3;
        // The array holds one 4-byte pointer per volume, so 3 volumes need 12 bytes; above
        // 1073741823 volumes the shift would overflow, so the size saturates at uint.MaxValue.
        if (num2 <= 1073741823u)
        {
            num3 = num2 << 2;
        }
        else
        {
            num3 = uint.MaxValue;
        }
        pointerArray = (EntryPointer**)Module1.AllocateArray(num3);
        for (num = 0; num < volumes.Length; num++)
        {
            pointerArray[num] = (EntryPointer*)volumes[num].handle;
        }
        int flag = Module1.ExporterExportRange((ExporterBase*)this.handle, entries.handle, pointerArray, volumes.Length);
        Module1.DeallocateArray(pointerArray);
        return flag;
    }

    public unsafe int ExportOne(NativeEntryList entries, VolumeImage volume)
    {
        return Module1.ExporterExportOne((ExporterBase*)this.handle, entries.handle, volume.handle);
    }

    public unsafe int Close()
    {
        return Module1.ExporterClose((ExporterBase*)this.handle);
    }

    public unsafe int ExportBytes(byte[] buffer)
    {
        sbyte* nativeBuffer;
        int num;
        num = buffer.Length;
        // One extra byte holds a zero terminator: a 5-byte buffer allocates 6, sets byte 5 to 0
        // and still passes 5 as the length.
        nativeBuffer = (sbyte*)Module1.AllocateArray((uint)(num + 1));
        IntPtr nativeBufferPtr = new IntPtr(nativeBuffer);
        Marshal.Copy(buffer, 0, nativeBufferPtr, num);
        nativeBuffer[num] = 0;
        int ff;
        ff = Module1.ExporterExportBytes((ExporterBase*)this.handle, nativeBuffer, num);
        Module1.DeallocateArray(nativeBuffer);
        return ff;
    }

    protected virtual void Dispose30(bool disposing)
    {
        if (disposing)
        {
            this.DoneUnmanaged();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    public void Dispose()
    {
        this.Dispose30(true);
        GC.SuppressFinalize(this);
    }
}
