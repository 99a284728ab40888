using System;

/// <summary>
/// Index and value arrays together with the native entry they belong to.
/// </summary>
public class BufferInfo
{
    public int Count;
    public int[] Indices;
    public int[] Values;
    internal unsafe EntryPointer* Frame;

    public BufferInfo()
    {
    }

    /// <summary>
    /// Returns 0 when no native entry is attached.
    /// </summary>
    public unsafe long GetTimestamp()
    {
        EntryPointer* frame = Frame;
        if (frame != null)
        {
            return (long)NativeMethods.GetEntryTimestamp(frame);
        }
        return 0L;
    }
}
