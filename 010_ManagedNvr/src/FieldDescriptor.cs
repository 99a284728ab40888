/// <summary>
/// Bundles an offset, a length and a field format, given once to the constructor; the fields stay
/// public and writable.
/// </summary>
public class FieldDescriptor
{
    public int Offset;
    public int Length;
    public DrasaBex.Aquarius.ManagedNvr.VLIFieldFormat Format;
    public FieldDescriptor(int offset, int length, DrasaBex.Aquarius.ManagedNvr.VLIFieldFormat format)
    {
        this.Offset = offset;
        this.Length = length;
        this.Format = format;
    }
}
