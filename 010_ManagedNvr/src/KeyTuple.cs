using System.Runtime.InteropServices;

/// <summary>
/// Four-part key compared component by component, first component most significant.
/// </summary>
public class KeyTuple
{
    public int First;
    public int Second;
    public int Third;
    public int Fourth;

    /// <summary>
    /// Lexicographic comparison: the first differing component decides. For example, (1,2,3,4) is
    /// less than (1,2,4,0) because the third part is smaller.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsLessThan(int first, int second, int third, int fourth)
    {
        int current = First;
        if (current == first && Second == second && Third == third && Fourth < fourth
            || current == first && Second == second && Third < third
            || current == first && Second < second
            || current < first)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Negates the strict and equal tests, so it is true when this key is greater than the given one:
    /// VolumeImage reads a version at most 4.4.12.0 as !IsLessThanOrEqual(4, 4, 12, 0).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsLessThanOrEqual(int first, int second, int third, int fourth)
    {
        return !IsLessThan(first, second, third, fourth) && !IsEqual(first, second, third, fourth);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsEqual(int first, int second, int third, int fourth)
    {
        return First == first && Second == second && Third == third && Fourth == fourth;
    }

    /// <summary>
    /// Matching either endpoint exactly returns true before the general test; only the fourth
    /// component varies across the range.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsInRange(int first, int second, int third, int fromFourth, int toFourth)
    {
        if (IsEqual(first, second, third, fromFourth))
        {
            return true;
        }
        if (IsEqual(first, second, third, toFourth))
        {
            return true;
        }
        return IsLessThanOrEqual(first, second, third, fromFourth) && IsLessThan(first, second, third, toFourth);
    }

    public KeyTuple()
    {
    }
}
