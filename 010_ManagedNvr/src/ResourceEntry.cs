/*
 * Plain record of four unsigned numbers and a label, with no behavior.
 */
using System;

public class ResourceEntry
{
    public uint Index;
    public uint Flags;
    public uint Size;
    public uint Offset;
    public string Label;
}
