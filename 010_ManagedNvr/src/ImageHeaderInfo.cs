/*
 * Copies a native header into public fields once, in the constructor, reading integers and shorts
 * at fixed byte offsets and two strings through Module1.e. Later changes to the native memory do
 * not reach the fields; only GetDataSize reads Header again. DisposeManaged and ReleaseNative are
 * empty, so disposing never releases Header.
 */
using System;
using System.Runtime.ExceptionServices;

public class ImageHeaderInfo : IDisposable
{
    public int Magic;
    public uint Version;
    public uint Checksum;
    public uint Flags;
    public short Width;
    public short Height;
    public short Depth;
    public short Pitch;
    public short BitsPerPixel;
    public short Channels;
    public int DataOffset;
    public short Padding;
    public short Alignment;
    public short Stride;
    public string Title;
    public string Caption;
    public int Revision;
    public short Compression;
    internal unsafe NativeServerStatus* Header;
    public unsafe ImageHeaderInfo(NativeServerStatus* native)
    {
        Header = native;
        // Layout traced from the reads: ints sit at 0, 4, 8, 12, 28 and 32, and shorts at 16
        // through 26 and 36 through 42 in steps of 2. The title starts at 44 and the caption at
        // 88, 44 bytes later.
        Magic = *(int*)native;
        // Version, Checksum and Flags are read as int and cast to uint, so a stored -1 becomes
        // 4294967295.
        Version = (uint)(*(int*)((nint)native + 4));
        Checksum = (uint)(*(int*)((nint)native + 8));
        Flags = (uint)(*(int*)((nint)native + 12));
        Width = *(short*)((nint)native + 16);
        Height = *(short*)((nint)native + 18);
        Depth = *(short*)((nint)native + 20);
        Pitch = *(short*)((nint)native + 22);
        BitsPerPixel = *(short*)((nint)native + 24);
        Channels = *(short*)((nint)native + 26);
        DataOffset = *(int*)((nint)native + 28);
        Padding = *(short*)((nint)native + 36);
        Alignment = *(short*)((nint)native + 38);
        Stride = *(short*)((nint)native + 40);
        Title = Module1.e((sbyte*)((nint)native + 44));
        Caption = Module1.e((sbyte*)((nint)this.Header + 88));
        var source = Header;
        Revision = *(int*)((nint)source + 32);
        Compression = *(short*)((nint)source + 42);
    }
    ~ImageHeaderInfo()
    {
        this.ReleaseNative();
    }
    private void DisposeManaged()
    {
    }
    private void ReleaseNative()
    {
    }
    public unsafe int GetDataSize()
    {
        return Module1.a(Header);
    }
    [HandleProcessCorruptedStateExceptions]
    protected virtual void DisposeCore(bool disposing)
    {
        if (disposing)
        {
            this.DisposeManaged();
        }
        else
        {
            this.ReleaseNative();
        }
    }
    public void Dispose()
    {
        this.DisposeCore(true);
        GC.SuppressFinalize(this);
    }
}
