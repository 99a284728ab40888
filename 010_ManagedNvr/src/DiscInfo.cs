/*
 * Holds a managed copy of one native disc record: the constructor reads every value through
 * Module1 once, so later changes to the record do not show in the fields. IsValid checks only name
 * and label.
 */
using System;

public class DiscInfo
{
    public Int32 id;
    public String name;
    public String label;
    public String path;
    public String volume;
    public String serial;
    public Int32 sizeCode;
    public Type mediaType;
    public Int32 sectors;
    public Int32 capacity;

    public unsafe DiscInfo(DiscInfoHandle* source)
    {
        this.id = Module1.DiscInfoGetId(source);
        this.name = Module1.ToStr(Module1.DiscInfoGetName(source));
        this.label = Module1.ToStr(Module1.DiscInfoGetLabel(source));
        this.path = Module1.ToStr(Module1.DiscInfoGetPath(source));
        this.volume = Module1.ToStr(Module1.DiscInfoGetVolume(source));
        this.serial = Module1.ToStr(Module1.DiscInfoGetSerial(source));
        this.sizeCode = Module1.DiscInfoGetSizeCode(source);
        // The raw int is cast to the nested Type enum without a check, so values outside 0 to 7
        // stay as undefined enum values.
        this.mediaType = (Type)Module1.DiscInfoGetMediaType(source);
        this.sectors = Module1.DiscInfoGetSectors(source);
        this.capacity = Module1.DiscInfoGetCapacity(source);
    }

    public Boolean IsValid()
    {
        // Returns false when the name or the label is null or empty, and true only when both are
        // present.
        if (name == null || name.Length == 0 || label == null || label.Length == 0)
            return false;
        return true;
    }

    /// <summary>
    /// Inside this class, Type names this enum, not System.Type.
    /// </summary>
    public enum Type
    {
        kUnknown = 0,
        HD = 1,
        CDDVD = 2,
        DVDRAM = 3,
        BluRayDVD = 4,
        HDDVD = 5,
        CDDVDR = 6,
        CDDVDRW = 7,
    }
}
