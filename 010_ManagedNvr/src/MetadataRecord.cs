using System;

/// <summary>
/// Plain metadata entry with level, flags, size and descriptive texts.
/// </summary>
public class MetadataRecord
{
    public int Level;
    public uint Flags;
    public int Size;
    public string Title;
    public string Author;
    public string Notes;

    /// <summary>
    /// Text fields start as empty strings, never null.
    /// </summary>
    public MetadataRecord()
    {
        Level = 0;
        Flags = 0u;
        Size = 0;
        string empty = "";
        Title = empty;
        Author = empty;
        Notes = empty;
    }
}
